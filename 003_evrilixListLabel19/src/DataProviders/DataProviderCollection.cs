/*
 * Combines several IDataProvider instances into one provider. Table and relation lists are merged
 * across members in insertion order, keeping the first item for each name. Lookups by name return
 * the first non-null match from a member. Used-identifier and used-relation notifications go to
 * each member that implements the matching interface, and the base-table list is built only from
 * members that do not support any base table. The ICollection members edit the underlying list
 * directly, and every aggregate property is recomputed on each read, so it reflects the
 * collection's current contents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// A special data provider that can handle multiple data providers at once.
    /// </summary>
    /// <remarks>
    /// <note type="tip">Try using <see cref="DataSourceManager.ImportFile(string, bool)"/>
    /// to open multiple files at once; this method implicitly uses a
    /// <see cref="DataProviderCollection"/> under the hood.</note>
    /// <para>
    /// To access an individual provider, use <see cref="DataSourceManager.GetDataProvider(int)"/> and
    /// <see cref="DataProviderCollection.Item(int)"/> together. The provider can then be cast to the
    /// correct type.
    /// </para>
    /// </remarks>
    /// <example>This example creates a collection and adds two providers to it:
    /// <code>
    /// DataProviderCollection collection = new DataProviderCollection();
    /// collection.Add(new ExcelDataProvider("data.xls"));
    /// collection.Add(new OleDbDataProvider("Data Source=dns=SPECIALDSN"));
    /// LL.DataSource = collection;
    /// LL.BoundTable = collection[0].Tables[0].TableName;
    /// </code>
    /// </example>
    /// <seealso cref="DataSourceManager"/>
    /// <seealso cref="IDataProvider" />
    /// <seealso cref="DataProviderBase" />
    public sealed class DataProviderCollection : IDataProvider, ICanHandleUsedIdentifiers, ICollection<IDataProvider>, ISupplyBaseTables, ICanHandleUsedRelations
    {
        /// <summary>
        /// Members in insertion order; this order decides which provider's table or relation is
        /// kept when names collide, and which one answers GetTable or GetRelation.
        /// </summary>
        private Collection<IDataProvider> _providers;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataProviderCollection"/> class.
        /// </summary>
        public DataProviderCollection()
        {
            _providers = new Collection<IDataProvider>();
        }

        #region IDataProvider Members
        /// <summary>
        /// True only when every member reports true; an empty collection yields true because the
        /// loop body never runs.
        /// </summary>
        bool IDataProvider.SupportsAnyBaseTable
        {
            get
            {
                foreach (IDataProvider dataProvider in _providers)
                {
                    if (!dataProvider.SupportsAnyBaseTable)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        ReadOnlyCollection<ITable> IDataProvider.Tables
        {
            get
            {
                // A fresh list is built on each read. Providers A (Orders, Customers) and B
                // (Orders, Items) give Orders from A, then Customers, then Items; B's Orders is
                // dropped.
                List<ITable> tables = new List<ITable>();
                // Used only for duplicate detection; List<string>.Contains uses the default
                // ordinal comparer, so "Orders" and "orders" are both kept.
                List<string> tableNames = new List<string>();
                foreach (IDataProvider dataProvider in _providers)
                {
                    ReadOnlyCollection<ITable> providerTables = dataProvider.Tables;
                    // A member may return null for Tables; it then contributes nothing instead of
                    // causing an exception.
                    if (providerTables != null)
                    {
                        foreach (ITable t in providerTables)
                        {
                            if (!tableNames.Contains(t.TableName))
                            {
                                tables.Add(t);
                                tableNames.Add(t.TableName);
                            }
                        }
                    }
                }
                return tables.AsReadOnly();
            }
        }

        /// <summary>
        /// Uses the same first-wins merge as Tables, keyed on RelationName; members returning null,
        /// such as SingleTableDataProvider, are skipped.
        /// </summary>
        ReadOnlyCollection<ITableRelation> IDataProvider.Relations
        {
            get
            {
                List<ITableRelation> relations = new List<ITableRelation>();
                List<string> relationNames = new List<string>();
                foreach (IDataProvider dataProvider in _providers)
                {
                    ReadOnlyCollection<ITableRelation> providerRelations = dataProvider.Relations;
                    if (providerRelations != null)
                    {
                        foreach (ITableRelation t in providerRelations)
                        {
                            if (!relationNames.Contains(t.RelationName))
                            {
                                relations.Add(t);
                                relationNames.Add(t.RelationName);
                            }
                        }
                    }
                }
                return relations.AsReadOnly();
            }
        }

        /// <summary>
        /// Members are asked in order and the first non-null table is returned, so the
        /// name-matching rules are those of each member; the result is null when no member knows
        /// the name or the collection is empty.
        /// </summary>
        ITable IDataProvider.GetTable(string tableName)
        {
            foreach (IDataProvider dataProvider in _providers)
            {
                ITable table = dataProvider.GetTable(tableName);
                if (table != null)
                {
                    return table;
                }
            }
            return null;
        }

        ITableRelation IDataProvider.GetRelation(string relationName)
        {
            foreach (IDataProvider dataProvider in _providers)
            {
                ITableRelation relation = dataProvider.GetRelation(relationName);
                if (relation != null)
                {
                    return relation;
                }
            }
            return null;
        }
        #endregion

        #region ICanHandleUsedIdentifiers Members

        /// <summary>
        /// Passes the same identifier list unchanged to each member that implements
        /// ICanHandleUsedIdentifiers; other members are skipped.
        /// </summary>
        void ICanHandleUsedIdentifiers.SetUsedIdentifiers(System.Collections.ObjectModel.ReadOnlyCollection<string> identifiers)
        {
            foreach (IDataProvider dataProvider in _providers)
            {
                ICanHandleUsedIdentifiers cus = dataProvider as ICanHandleUsedIdentifiers;
                if (cus != null)
                {
                    cus.SetUsedIdentifiers(identifiers);
                }
            }
        }

        #endregion

        #region ICollection<IDataProvider> Members

        /// <summary>
        /// Entries are not checked for duplicates; a provider added twice is queried twice, and the
        /// name-based merges keep only the first copy of its tables and relations.
        /// </summary>
        public void Add(IDataProvider item)
        {
            _providers.Add(item);
        }

        public void Clear()
        {
            _providers.Clear();
        }

        public bool Contains(IDataProvider item)
        {
            return _providers.Contains(item);
        }

        public void CopyTo(IDataProvider[] array, int arrayIndex)
        {
            _providers.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _providers.Count; }
        }

        /// <summary>
        /// False, so callers may change the collection through Add, Remove and Clear.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(IDataProvider item)
        {
            return _providers.Remove(item);
        }

        #endregion

        #region IEnumerable<IDataProvider> Members

        public IEnumerator<IDataProvider> GetEnumerator()
        {
            return _providers.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Non-generic enumeration delegates to the generic enumerator, so both yield the same
        /// sequence.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
        
        #region ISupplyBaseTables Members

        /// <summary>
        /// Only members whose SupportsAnyBaseTable is false contribute. A member implementing
        /// ISupplyBaseTables supplies its whole list; any other such member contributes the name of
        /// its first table.
        /// </summary>
        ReadOnlyCollection<string> ISupplyBaseTables.GetBaseTableList()
        {
            List<string> baseTables = new List<string>();
            foreach (IDataProvider dataProvider in _providers)
            {
                if (!dataProvider.SupportsAnyBaseTable)
                {
                    if (dataProvider is ISupplyBaseTables)
                    {
                        baseTables.AddRange((dataProvider as ISupplyBaseTables).GetBaseTableList());
                    }
                    else
                    {
                        // A member reaching this line must expose a non-empty Tables list, because
                        // only its first table's name is taken.
                        baseTables.Add(dataProvider.Tables[0].TableName);
                    }
                }
            }
            // Unlike Tables, the names are not de-duplicated, so two members naming the same base
            // table both appear.
            return baseTables.AsReadOnly();
        }
        #endregion

        #region ICanHandleUsedRelations Members

        /// <summary>
        /// Mirrors SetUsedIdentifiers, forwarding the relation names to each member that implements
        /// ICanHandleUsedRelations.
        /// </summary>
        void ICanHandleUsedRelations.SetUsedRelations(System.Collections.ObjectModel.ReadOnlyCollection<string> relations)
        {
            foreach (IDataProvider dataProvider in _providers)
            {
                ICanHandleUsedRelations cash = dataProvider as ICanHandleUsedRelations;
                if (cash != null)
                {
                    cash.SetUsedRelations(relations);
                }
            }
        }
        #endregion
    }
}
