using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using EPortoCoreLib.Classes;

namespace EPortoCoreLib.Database
{
    /// <summary>
    /// The local database: one XML file whose document element holds a table element per table
    /// (e.g. Products), with one element per row (Product) and one child element per column,
    /// including the row's Id. Queries are XPath relative to the document element, e.g.
    /// "Products/Product[Id='5']". A missing file is created from the seed ePorto.xml embedded in
    /// the assembly. Every file is read once per process and shared by all stores; each change
    /// is written back at once.
    /// </summary>
    public class XmlDatabase
    {
        #region member variables

        /// <summary>
        /// Name of the embedded seed database.
        /// </summary>
        public const string SEED_RESOURCE_NAME = "ePorto.xml";

        private static Dictionary<string, XmlDocument> documents = new Dictionary<string, XmlDocument>();
        private static object threadLocker = new object();

        private string path;

        #endregion

        #region getter methods

        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// The document of the file, loaded on first use. Call within the lock only.
        /// </summary>
        private XmlDocument Document
        {
            get
            {
                XmlDocument document;
                if (!documents.TryGetValue(path, out document))
                {
                    if (!File.Exists(path))
                    {
                        CreateFromSeed();
                    }
                    document = new XmlDocument();
                    document.XmlResolver = null;
                    document.Load(path);
                    documents.Add(path, document);
                }
                return document;
            }
        }

        #endregion

        #region constructors

        public XmlDatabase(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            this.path = System.IO.Path.GetFullPath(path);
        }

        #endregion

        #region methods

        /// <summary>
        /// Adds a row to the table and returns its new Id, one above the highest Id of the table.
        /// The table element is created when missing.
        /// </summary>
        public int AddNode(string table, string nodeName, Dictionary<string, string> columns)
        {
            lock (threadLocker)
            {
                XmlElement root = Document.DocumentElement;
                XmlElement tableElement = root[table];
                if (tableElement == null)
                {
                    tableElement = (XmlElement)root.AppendChild(Document.CreateElement(table));
                }

                int id = LastId(tableElement) + 1;
                XmlElement row = (XmlElement)tableElement.AppendChild(Document.CreateElement(nodeName));
                SetColumn(row, "Id", id.ToString());
                foreach (KeyValuePair<string, string> column in columns)
                {
                    if (column.Key != "Id")
                    {
                        SetColumn(row, column.Key, column.Value);
                    }
                }
                Save();
                return id;
            }
        }

        /// <summary>
        /// Deletes all rows of the table.
        /// </summary>
        public void Clear(string table)
        {
            lock (threadLocker)
            {
                XmlElement tableElement = Document.DocumentElement[table];
                if (tableElement != null)
                {
                    tableElement.RemoveAll();
                    Save();
                }
            }
        }

        /// <summary>
        /// Deletes every row the XPath selects.
        /// </summary>
        public void Delete(string xpath)
        {
            lock (threadLocker)
            {
                XmlNodeList nodes = Document.DocumentElement.SelectNodes(xpath);
                foreach (XmlNode node in nodes)
                {
                    node.ParentNode.RemoveChild(node);
                }
                if (nodes.Count > 0)
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Returns the columns of the first row the XPath selects, or null when it selects none.
        /// </summary>
        public Dictionary<string, string> SelectNode(string xpath)
        {
            lock (threadLocker)
            {
                XmlNode node = Document.DocumentElement.SelectSingleNode(xpath);
                return (node != null) ? ReadColumns(node) : null;
            }
        }

        /// <summary>
        /// Returns the columns of every row the XPath selects, in document order.
        /// </summary>
        public IEnumerable<Dictionary<string, string>> SelectNodes(string xpath)
        {
            lock (threadLocker)
            {
                var rows = new List<Dictionary<string, string>>();
                foreach (XmlNode node in Document.DocumentElement.SelectNodes(xpath))
                {
                    rows.Add(ReadColumns(node));
                }
                return rows;
            }
        }

        /// <summary>
        /// Returns all messages.
        /// </summary>
        public IEnumerable<Dictionary<string, string>> SelectMessage()
        {
            return SelectNodes("Messages/Message");
        }

        /// <summary>
        /// Returns the text of the first node the XPath selects, or null when it selects none.
        /// </summary>
        public string GetValue(string xpath)
        {
            lock (threadLocker)
            {
                XmlNode node = Document.DocumentElement.SelectSingleNode(xpath);
                return (node != null) ? node.InnerText : null;
            }
        }

        /// <summary>
        /// Sets the given columns of every row the XPath selects; missing columns are added.
        /// </summary>
        public void Update(string xpath, Dictionary<string, string> columns)
        {
            lock (threadLocker)
            {
                XmlNodeList nodes = Document.DocumentElement.SelectNodes(xpath);
                foreach (XmlNode node in nodes)
                {
                    foreach (KeyValuePair<string, string> column in columns)
                    {
                        SetColumn((XmlElement)node, column.Key, column.Value);
                    }
                }
                if (nodes.Count > 0)
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Returns the highest Id of the table, 0 when it has no rows.
        /// </summary>
        public int LastInsertId(string table)
        {
            lock (threadLocker)
            {
                XmlElement tableElement = Document.DocumentElement[table];
                return (tableElement != null) ? LastId(tableElement) : 0;
            }
        }

        private static int LastId(XmlElement tableElement)
        {
            int last = 0;
            foreach (XmlNode row in tableElement.ChildNodes)
            {
                int id;
                XmlElement idElement = row["Id"];
                if (idElement != null && int.TryParse(idElement.InnerText, out id) && id > last)
                {
                    last = id;
                }
            }
            return last;
        }

        private static Dictionary<string, string> ReadColumns(XmlNode row)
        {
            var columns = new Dictionary<string, string>();
            foreach (XmlNode column in row.ChildNodes)
            {
                if (column.NodeType == XmlNodeType.Element)
                {
                    columns[column.Name] = column.InnerText;
                }
            }
            return columns;
        }

        /// <summary>
        /// A null value is written as an empty column.
        /// </summary>
        private static void SetColumn(XmlElement row, string name, string value)
        {
            XmlElement column = row[name];
            if (column == null)
            {
                column = (XmlElement)row.AppendChild(row.OwnerDocument.CreateElement(name));
            }
            column.InnerText = value ?? string.Empty;
        }

        private void Save()
        {
            Document.Save(path);
        }

        private void CreateFromSeed()
        {
            Log.Info("Creating database from seed: " + path);
            using (Stream seed = Assembly.GetExecutingAssembly().GetManifestResourceStream(SEED_RESOURCE_NAME))
            {
                if (seed == null)
                {
                    throw new FileNotFoundException("Seed database not found", SEED_RESOURCE_NAME);
                }
                using (FileStream file = File.Create(path))
                {
                    seed.CopyTo(file);
                }
            }
        }

        #endregion
    }
}
