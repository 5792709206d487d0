/*
 * Static XML helpers for loading documents from files, URLs or strings, creating and saving files,
 * and running XPath queries. The loaders and the XPath helpers catch the usual parse and IO
 * exceptions, log them and return null, so callers must check for null. CreateXmlFile, SaveXml and
 * SaveXmlToFile let their exceptions reach the caller. The usual query flow is GetXPathNavigator,
 * then GetXmlNamespaceManager when prefixes are used, then GetXPathNodeIterator.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;


namespace EPortoCoreLib.Classes
{
    public sealed class XMLHelper
    {
        /// <summary>Converts a string to a datetime object</summary>
        public static DateTime StringToDateTime(string val)
        {
            // With Utc mode the parsed value is converted to UTC and returned with Kind set to
            // Utc, whatever offset the string carries.
            return XmlConvert.ToDateTime(val, XmlDateTimeSerializationMode.Utc);
        }

        /// <summary>Converts a datetime to a string object</summary>
        public static string DateTimeToString(DateTime val)
        {
            // The value is converted to UTC before it is formatted, so a local time is written
            // with its offset already applied.
            return XmlConvert.ToString(val, XmlDateTimeSerializationMode.Utc);
        }
        
        /// <summary>Get xml document from local file.</summary>
        public static XmlDocument GetXmlDocumentFromPath(string xmlPath)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources such as DTDs or entities referenced by the file
            // are not fetched while it loads.
            doc.XmlResolver = null;
            try
            {
                Log.Debug("Loading xml..");
                doc.Load(xmlPath);
            }
            catch (XmlException ex)
            {
                // Each failure case logs only the message and returns null instead of a partly
                // loaded document.
                doc = null;
                Log.Error(ex.Message);
            }
            catch(ArgumentException ex)
            {
                doc = null;
                Log.Error(ex.Message);
            }
            catch(System.IO.IOException ex)
            {
                doc = null;
                Log.Error(ex.Message);
            }
            catch(UnauthorizedAccessException ex)
            {
                doc = null;
                Log.Error(ex.Message);
            }
            catch(NotSupportedException ex)
            {
                doc = null;
                Log.Error(ex.Message);
            }
            catch(System.Security.SecurityException ex)
            {
                doc = null;
                Log.Error(ex.Message);
            }
            return doc;
        }


        public static void SaveXml(string url, string fileName)
        {
            // XmlReader.Create accepts a URI or a local path, so this can copy a remote document
            // to disk. A load or save error is not caught and reaches the caller.
            using (var xr = XmlReader.Create(url))
            {
                var xd = new XmlDocument();
                xd.Load(xr);
                xd.Save(fileName);
            }
        }

        public static XmlDocument GetXmlDocumentFromString(string xmlData)
        {
            XmlDocument doc = new XmlDocument();
            // Turns off resolving of external resources for string input too. Only XmlException is
            // caught, so a null xmlData reaches the caller as another exception.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xmlData);
            }
            catch (XmlException ex)
            {
                doc = null;
                Log.Error(ex.Message);
            }
            // Returns null for malformed input. The updater's GetUpdateInfo checks for that null
            // and logs a warning.
            return doc;
        }


        /// <summary>Create new xml file with root element.</summary>
        /// <exception cref="ArgumentException">Thrown when a passed argument is not valid.</exception>
        /// <exception cref="System.IO.IOException">Thrown when a specified path is invalid.</exception>
        /// <exception cref="XmlException">
        /// Thrown when there is a load or parse error in the XML input data.
        /// </exception>
        /// <exception cref="UnauthorizedAccessException">
        /// The caller does not have the required permission.
        /// </exception>
        /// <exception cref="NotSupportedException">The method is not supported.</exception>
        /// <exception cref="System.Security.SecurityException">
        /// The caller does not have the required permission.</exception>
        /// <param name="xmlPath">Path for the xml file.</param>
        /// <param name="rootStr">XML root element.</param>
        public static XmlDocument CreateXmlFile(string xmlPath, string rootStr)
        {
            Log.Debug("Create file: " + xmlPath);
            // A null or empty rootStr falls back to an element named "root"; for example,
            // CreateXmlFile(path, "") writes a file whose root is <root/>.
            string root = "root";
            if(!String.IsNullOrEmpty(rootStr))
            {
                root = rootStr;
            }
            XmlDocument doc = new XmlDocument();

            doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlNode node = doc.CreateElement(root);
            doc.AppendChild(node);
            // Overwrites any existing file at xmlPath, and the exceptions listed above propagate
            // from here.
            doc.Save(xmlPath);
            return doc;
        }


        /// <summary>Save xml document to file.</summary>
        public static void SaveXmlToFile(string xmlPath, XmlDocument doc)
        {
            System.IO.FileStream fs = null;

            try
            {
                // FileMode.Create truncates an existing file, so the new content fully replaces
                // the old one.
                fs = new System.IO.FileStream(xmlPath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8))
                {
                    doc.Save(sw);
                }
            }
            finally
            {
                // Closes the file when the StreamWriter was never created. After a normal save the
                // writer has already disposed the stream, and closing it again has no effect.
                if(fs != null)
                {
                    fs.Close();
                }
            }
        }
        
        /// <summary>Create XPath navigator from a xml file.</summary>
        public static XPathNavigator GetXPathNavigator(string filename)
        {
            if(String.IsNullOrEmpty(filename))
            {
                // An empty filename is rejected with the same ArgumentNullException as a null one.
                throw new ArgumentNullException();
            }
            XPathDocument doc = new XPathDocument(filename);
            return doc.CreateNavigator();
        }

        /// <summary>Create XPath navigator from a xml document.</summary>
        public static XPathNavigator GetXPathNavigator(XmlDocument xml)
        {
            if(xml == null)
            {
                throw new ArgumentNullException();
            }
            System.IO.StringReader strReader = null;
            XPathNavigator nav = null;
            try
            {
                // The navigator is built from the document's serialized markup. It reflects the
                // document as it is now, and later edits to xml do not show in it.
                strReader = new System.IO.StringReader(xml.InnerXml);
                XPathDocument doc = new XPathDocument(strReader);
                nav = doc.CreateNavigator();
            }
            catch(ArgumentException ex)
            {
                // Returns null for markup that cannot be re-parsed; the reader is still closed in
                // the finally block.
                nav = null;
                Log.Error(ex.Message);
            }
            catch(System.Xml.XmlException ex)
            {
                nav = null;
                Log.Error(ex.Message);
            }
            finally
            {
                if(strReader != null)
                {
                    strReader.Close();
                }
            }
            return nav;
        }


        /// <summary>Create new namespacemanager.</summary>
        public static XmlNamespaceManager GetXmlNamespaceManager(Dictionary<string, string> namespaces)
        {
            if(namespaces == null)
            {
                throw new ArgumentNullException();
            }
            // Uses a fresh NameTable, so the manager holds only the given prefixes and the
            // built-in xml and xmlns ones.
            XmlNamespaceManager nsMan = new XmlNamespaceManager(new NameTable());
            if(namespaces.Count > 0)
            {
                foreach(KeyValuePair<string, string> pair in namespaces)
                {
                    // AddNamespace throws for reserved prefixes such as "xmlns", and this loop
                    // does not catch that.
                    nsMan.AddNamespace(pair.Key, pair.Value);
                }
            }
            return nsMan;
        }


        /// <summary>Get xpath node iterator from navigator.</summary>
        public static XPathNodeIterator GetXPathNodeIterator(string xpathExpr, XPathNavigator nav, XmlNamespaceManager ns)
        {
            XPathNodeIterator iter = null;
            try
            {
                // With a manager, prefixes in the expression are resolved through it. Without one,
                // a prefixed expression fails and ends up as a null result.
                if(ns != null)
                {
                    iter = nav.Select(xpathExpr, ns);
                }
                else
                {
                    XPathExpression expr = nav.Compile(xpathExpr);
                    iter = nav.Select(expr);
                }
            }
            catch (ArgumentException ex)
            {
                // Both an invalid expression and an unresolved prefix log the message and return
                // null, so callers must check the iterator before using it.
                iter = null;
                Log.Error(ex.Message);
            }
            catch (XPathException ex)
            {
                iter = null;
                Log.Error(ex.Message);
            }
            return iter;
        }
    }
}
