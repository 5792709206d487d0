/*
 * Presents a single ITable as a provider without relations: Tables holds just that table, GetTable
 * matches only its name, and Relations and GetRelation return null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace evrilix.ListLabel19.DataProviders
{
    internal class SingleTableDataProvider:IDataProvider
    {
        private ITable _table;

        public SingleTableDataProvider(ITable table)
		{
            _table = table;
        }

        #region IDataProvider Members

        /// <summary>
        /// Reports true, so DataProviderCollection adds no base-table name for this provider.
        /// </summary>
        public bool SupportsAnyBaseTable
        {
            get
            {
                return true;
            }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<ITable> Tables
        {
            get
            {
                return new List<ITable>() { _table }.AsReadOnly();
            }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<ITableRelation> Relations
        {
            get
            {
                return null;
            }
        }

        public ITable GetTable(string tableName)
        {
            // Uses case-sensitive ordinal comparison through string !=, so "orders" does not find
            // a table named "Orders".
            if (tableName != _table.TableName)
            {
                return null;
            }
            return _table;
        }

        public ITableRelation GetRelation(string relationName)
        {
            return null;
        }
        #endregion
    }
}
