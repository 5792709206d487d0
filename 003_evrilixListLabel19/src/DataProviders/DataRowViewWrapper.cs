using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// Implements the <see cref="ITableRow"/> interface, which serves as a wrapper around a <see cref="DataRowView"/>.
    /// </summary>
    internal class DataRowViewWrapper : ITableRow, IDisposable
    {
        #region Private variables
        /// <summary>
        /// GetChildTable and GetParentRow read DataView.DataViewManager, so the wrapped row's view
        /// must have been created through a DataViewManager.
        /// </summary>
        private DataRowView _dataRowView;
        private bool disposed = false;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DataRowViewWrapper"/> type, which uses the provided <see cref="DataRowView"/> as underlying object.
        /// </summary>
        /// <param name="dataRowView">The <see cref="DataRowView"/> object to use.</param>
        public DataRowViewWrapper(DataRowView dataRowView)
        {
            _dataRowView = dataRowView;
        }

        /// <summary>
        /// This is called on object disposal and disposes objects if necessary.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Used as destructor for this class.
        /// </summary>
        ~DataRowViewWrapper()
        {
            Dispose(false);
        }

        /// <summary>
        /// Disposes resources used by this class.
        /// </summary>
        /// <param name="disposing">True if object is being disposed, otherwise false.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!this.disposed)
            {
                // Only an explicit Dispose touches other objects; the finalizer path just sets the
                // flag.
                if (disposing)
                {
                    // Columns builds new wrappers on every read, so this disposes fresh wrappers
                    // and, through them, the DataColumn objects of the row's table, not wrappers
                    // handed out earlier.
                    foreach (ITableColumn column in Columns)
                    {
                        System.IDisposable disposable = column as System.IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }

                disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Returns a value indicating whether this <see cref="ITableRow"/> supports returning it's parent row. In this case it is always true.
        /// </summary>
        public bool SupportsGetParentRow => true;

        /// <summary>
        /// Gets a collection of <see cref="ITableColumn"/> instances that represent columns of the DataTable.
        /// </summary>
        public ReadOnlyCollection<ITableColumn> Columns
        {
            get
            {
                // A new list is built on each read, and each wrapper captures the cell value at
                // that moment, so later edits to the row do not reach wrappers already returned.
                List<ITableColumn> columns = new List<ITableColumn>();

                // Columns are taken from the underlying DataTable, so every column of the table is
                // listed.
                DataTable dt = _dataRowView.Row.Table;

                foreach (DataColumn dc in dt.Columns)
                {
                    DataColumnWrapper wdc = new DataColumnWrapper(dc, _dataRowView[dc.ColumnName]);
                    columns.Add(wdc);
                }

                return columns.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the name of the table that this row belongs to.
        /// </summary>
        public string TableName => _dataRowView.DataView.Table.TableName;

        /// <summary>
        /// Gets a table that contains rows relating to this row by using the specified relation. 
        /// </summary>
        /// <param name="relation">An <see cref="ITableRelation"/> object that specifies the relationship between two tables.</param>
        /// <returns>A <see cref="ITable"/> object that contains rows relating to this row.</returns>
        public ITable GetChildTable(ITableRelation relation)
        {
            DataView childTable = _dataRowView.CreateChildView(relation.RelationName);
            // The child view starts without the manager's filter for the child table, so the
            // filter from DataViewSettings is copied over; the manager must hold settings under
            // that table name.
            childTable.RowFilter = _dataRowView.DataView.DataViewManager.DataViewSettings[childTable.Table.TableName].RowFilter;

            return new DataViewWrapper(childTable);
        }

        // https://stackoverflow.com/questions/15663550/datarowview-getparentrow-problem
        /// <summary>
        /// Gets the parent row of this row.
        /// </summary>
        /// <param name="relation">An <see cref="ITableRelation"/> object that specifies the relationship between two tables.</param>
        /// <returns>A <see cref="ITableRow"/> object that is the parent row of this row.</returns>
        public ITableRow GetParentRow(ITableRelation relation)
        {
            DataViewManager dvm = _dataRowView.DataView.DataViewManager;
            // A separate view over the parent table, so changing its RowFilter leaves the caller's
            // views untouched.
            DataView parentView = dvm.CreateDataView(dvm.DataSet.Tables[relation.ParentTableName]);

            // ToString turns DBNull into an empty string, so a row without a key value yields no
            // parent.
            string key = _dataRowView[relation.ChildColumnName].ToString();
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            // Single quotes are doubled for DataView expression syntax and the column name is
            // bracketed; key O'Neil on column Id gives [Id]='O''Neil'. The key is compared as a
            // string literal, and this filter replaces the manager's filter for the parent table
            // instead of combining with it.
            parentView.RowFilter = string.Format("[{0}]='{1}'", relation.ParentColumnName, key.Replace("'", "''"));
            if (0 == parentView.Count)
            {
                return null;
            }

            // When several parent rows share the key, only the first match is used.
            DataRowViewWrapper rowView = new DataRowViewWrapper(parentView[0]);
            // The configured filter is restored only after the matching row has been taken from
            // the filtered result.
            parentView.RowFilter = _dataRowView.DataView.DataViewManager.DataViewSettings[parentView.Table.TableName].RowFilter;
            return rowView;
        }
    }
}
