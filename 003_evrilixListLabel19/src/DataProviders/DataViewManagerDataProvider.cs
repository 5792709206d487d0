using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// Exposes the tables and relations of the DataSet behind a <see cref="DataViewManager"/>. The
    /// views are created through the manager, so its DataViewSettings (sort and filter per table)
    /// apply, and child and parent rows are found through the DataSet's relations.
    /// </summary>
    public sealed class DataViewManagerDataProvider : IDataProvider
    {
        private DataViewManager _dataViewManager;

        public DataViewManagerDataProvider(DataViewManager dataViewManager)
        {
            _dataViewManager = dataViewManager;
        }

        #region IDataProvider Members

        public bool SupportsAnyBaseTable => false;

        public ReadOnlyCollection<ITable> Tables
        {
            get
            {
                List<ITable> tables = new List<ITable>();
                foreach (DataTable table in _dataViewManager.DataSet.Tables)
                {
                    tables.Add(new DataViewWrapper(_dataViewManager.CreateDataView(table)));
                }
                return tables.AsReadOnly();
            }
        }

        public ReadOnlyCollection<ITableRelation> Relations
        {
            get
            {
                List<ITableRelation> relations = new List<ITableRelation>();
                foreach (DataRelation relation in _dataViewManager.DataSet.Relations)
                {
                    relations.Add(CreateRelation(relation));
                }
                return relations.AsReadOnly();
            }
        }

        /// <summary>
        /// Null when the DataSet has no table of that name.
        /// </summary>
        public ITable GetTable(string tableName)
        {
            DataTable table = _dataViewManager.DataSet.Tables[tableName];
            if (table == null)
                return null;
            return new DataViewWrapper(_dataViewManager.CreateDataView(table));
        }

        public ITableRelation GetRelation(string relationName)
        {
            DataRelation relation = _dataViewManager.DataSet.Relations[relationName];
            if (relation == null)
                return null;
            return CreateRelation(relation);
        }
        #endregion

        /// <summary>
        /// Multi-column keys are passed tab-separated, as the other providers do.
        /// </summary>
        private static ITableRelation CreateRelation(DataRelation relation)
        {
            return new DbCommandTableRelation(relation.RelationName, relation.ParentTable.TableName, relation.ChildTable.TableName,
                JoinColumnNames(relation.ParentColumns), JoinColumnNames(relation.ChildColumns));
        }

        private static string JoinColumnNames(DataColumn[] columns)
        {
            string[] names = new string[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                names[i] = columns[i].ColumnName;
            }
            return string.Join("\t", names);
        }
    }
}
