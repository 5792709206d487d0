/*
 * Forwards every IDataProvider member unchanged to Provider, so a derived class only has to assign
 * Provider before any member is read.
 */
using System.Collections.ObjectModel;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// Special helper class for implementing IDbCommandSetDataProvider
    /// </summary>
    internal abstract class DataProviderWrapper : IDataProvider
    {
        /// <summary>
        /// Settable only by derived classes; replacing it redirects all later calls to the new
        /// provider.
        /// </summary>
        protected IDataProvider Provider { get; set; }

        public bool SupportsAnyBaseTable { get { return Provider.SupportsAnyBaseTable; } }

        public ReadOnlyCollection<ITable> Tables { get { return Provider.Tables; } }

        public ReadOnlyCollection<ITableRelation> Relations { get { return Provider.Relations; } }

        public ITable GetTable(string tableName) { return Provider.GetTable(tableName); }

        public ITableRelation GetRelation(string relationName) { return Provider.GetRelation(relationName); }
    }
}
