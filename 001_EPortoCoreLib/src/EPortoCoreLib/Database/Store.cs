using System.IO;
using System.Windows;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Database
{
    public class Store : IStore
    {
        /// <summary>
        /// GetTempPath ends with a directory separator, so plain concatenation yields a valid file
        /// path.
        /// </summary>
        public string DataPath { get { return System.IO.Path.GetTempPath() + "ePorto.xml"; } }

        public IRegistryWrapper Registry { private get; set; }

        /// <summary>
        /// The database file; DataPath unless set otherwise.
        /// </summary>
        public string PathDB
        {
            get { return pathDB ?? DataPath; }
            set { pathDB = value; }
        }
        private string pathDB;

        /// <summary>
        /// The XML database has no password; the value is not used.
        /// </summary>
        public string PasswordDB { private get; set; }

        protected XmlDatabase XmlDatabase
        {
            // A new XmlDatabase is created on every access, so a change to PathDB applies to the
            // next call and nothing is shared between calls.
            get { return new XmlDatabase(PathDB); }
        }

        /// <summary>
        /// The database path kept in the registry value DBPath, or null.
        /// </summary>
        public string GetPathDBFromRegistry()
        {
            // Falls back to a new RegistryWrapper when none was injected.
            return (Registry ?? new RegistryWrapper()).LoadStringAddin(Constants.REG_ADDIN_DATABASE_PATH);
        }

        /// <summary>
        /// The database path in the user's application data folder.
        /// </summary>
        public string GetPathDBForApplicationDataDir()
        {
            return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                Constants.ADDIN_PROVIDER_NAME, Constants.ADDIN_APP_NAME, "ePorto.xml");
        }

        /// <summary>
        /// The XML database runs no SQL.
        /// </summary>
        public int ExecuteCommand(string sql)
        {
            throw new System.NotSupportedException("The XML database runs no SQL: " + sql);
        }

        public int LastInsertId(string tableName)
        {
            return XmlDatabase.LastInsertId(tableName);
        }
    }
}
