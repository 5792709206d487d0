/*
 * Caches table columns per table name in nested dictionaries. The first column stored under a name
 * wins, and later ones with the same name are ignored. Each newly stored column name is also added
 * to the provider's NameTable. Lookups return null for an unknown table or column rather than
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml;

namespace evrilix.ListLabel19.DataProviders {
    internal class XmlColumnCache {

        private Dictionary<String, Dictionary<String, ITableColumn>> _columnCacheDictionary;
        private XmlDataProvider _provider;

        public XmlColumnCache(XmlDataProvider provider) {
            this._provider = provider;
            this._columnCacheDictionary = new
                Dictionary<String, Dictionary<String, ITableColumn>>();
        }

        public ITableColumn GetColumnForTable(String tableName, String columnName) {
            Dictionary<String, ITableColumn> columns;
            if (!_columnCacheDictionary.TryGetValue(tableName, out columns)) { 
                return null;
            }
            ITableColumn column;
            if (!columns.TryGetValue(columnName, out column)) { 
                return null;
            }
            return column;
        }

        /// <summary>
        /// Drops the cached entry and constructs an XmlTableColumn with the new type and the old
        /// content. This method keeps no reference to the new column and does not add it to the
        /// cache.
        /// </summary>
        public void ChangeColumnType(String tableName, String columnName, Type newType) {
            Dictionary<String, ITableColumn> columns;
            if (!_columnCacheDictionary.TryGetValue(tableName, out columns)) { 
                return;
            }
            ITableColumn column;
            if (!columns.TryGetValue(columnName, out column)) {
                return;
            }
            columns.Remove(columnName);
            new XmlTableColumn(_provider, tableName, columnName, newType, column.Content);
        }

        /// <summary>
        /// Null means the table was never cached. Zero can only occur after ChangeColumnType has
        /// removed the table's last column.
        /// </summary>
        public int? GetColumnCount(String tableName) {
            Dictionary<String, ITableColumn> columns;
            if (!_columnCacheDictionary.TryGetValue(tableName, out columns)) {
                return null;
            }
            return columns.Values.Count;
        }

        public List<ITableColumn> GetColumns(String tableName) {
            Dictionary<String, ITableColumn> columns;
            if (!_columnCacheDictionary.TryGetValue(tableName, out columns)) { 
                return null;
            }
	    // Returns a copy, so callers can change the list without touching the cache; its order
	    // follows the dictionary's enumeration.
	    List<ITableColumn> ret = new List<ITableColumn>(columns.Values);
	    return ret;
        }

        public void AddColumn(String tableName, ITableColumn column) {
            Dictionary<String, ITableColumn> columns;
            if (!_columnCacheDictionary.TryGetValue(tableName, out columns)) {
                _columnCacheDictionary[tableName] = new Dictionary<String, ITableColumn>();
                _columnCacheDictionary[tableName].Add(column.ColumnName, column);
                _provider.NameTable.Add(column.ColumnName);
            }
            else {
                if (!columns.ContainsKey(column.ColumnName)) {
                    columns.Add(column.ColumnName, column);
                    _provider.NameTable.Add(column.ColumnName);
                }
            }
        }
    }
}
