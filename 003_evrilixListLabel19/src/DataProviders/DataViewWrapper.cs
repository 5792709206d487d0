using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// Implements the <see cref="ITable"/> interface over a <see cref="DataView"/>; its rows are
    /// <see cref="DataRowViewWrapper"/> objects.
    /// </summary>
    internal class DataViewWrapper : ITable
    {
        private DataView _dataView;
        private string _originalSort;
        private string _originalRowFilter;

        /// <summary>
        /// Sort and filter given later replace the view's own; an empty one restores it.
        /// </summary>
        public DataViewWrapper(DataView dataView)
        {
            _dataView = dataView;
            _originalSort = dataView.Sort;
            _originalRowFilter = dataView.RowFilter;
        }

        public bool SupportsCount => true;

        public bool SupportsSorting => true;

        /// <summary>
        /// A DataView sorts by columns only, not by arbitrary expressions.
        /// </summary>
        public bool SupportsAdvancedSorting => false;

        public bool SupportsFiltering => true;

        /// <summary>
        /// Takes the entries of <see cref="SortDescriptions"/>, several of them tab-separated:
        /// "Name ASC\tCity DESC" sorts by [Name] ASC, [City] DESC.
        /// </summary>
        public void ApplySort(string sortDescription)
        {
            if (string.IsNullOrEmpty(sortDescription))
            {
                _dataView.Sort = _originalSort;
                return;
            }

            List<string> sort = new List<string>();
            foreach (string part in sortDescription.Split('\t'))
            {
                int blank = part.LastIndexOf(' ');
                string column = blank > 0 ? part.Substring(0, blank) : part;
                string direction = blank > 0 ? part.Substring(blank) : string.Empty;
                sort.Add("[" + column.Replace("]", "\\]") + "]" + direction);
            }
            _dataView.Sort = string.Join(", ", sort.ToArray());
        }

        /// <summary>
        /// Takes a drilldown filter "col1\tcol2=value1\tvalue2" and keeps the rows whose columns
        /// hold these values, within the view's own filter. An empty filter restores the view's
        /// own filter.
        /// </summary>
        public void ApplyFilter(string filter)
        {
            if (string.IsNullOrEmpty(filter))
            {
                _dataView.RowFilter = _originalRowFilter;
                return;
            }

            int equals = filter.IndexOf('=');
            string[] columns = filter.Substring(0, equals).Split('\t');
            string[] values = filter.Substring(equals + 1).Split('\t');
            List<string> conditions = new List<string>();
            if (!string.IsNullOrEmpty(_originalRowFilter))
                conditions.Add("(" + _originalRowFilter + ")");
            for (int i = 0; i < columns.Length; i++)
            {
                // The value is compared as a string literal, as DataRowViewWrapper.GetParentRow
                // does.
                conditions.Add(string.Format("Convert([{0}], 'System.String')='{1}'", columns[i].Replace("]", "\\]"), values[i].Replace("'", "''")));
            }
            _dataView.RowFilter = string.Join(" AND ", conditions.ToArray());
        }

        public int Count => _dataView.Count;

        public string TableName => _dataView.Table.TableName;

        public IEnumerable<ITableRow> Rows
        {
            get
            {
                foreach (DataRowView dataRowView in _dataView)
                {
                    yield return new DataRowViewWrapper(dataRowView);
                }
            }
        }

        /// <summary>
        /// Two entries per column, "Name ASC" and "Name DESC".
        /// </summary>
        public ReadOnlyCollection<string> SortDescriptions
        {
            get
            {
                List<string> sortOrders = new List<string>();
                foreach (DataColumn column in _dataView.Table.Columns)
                {
                    if (typeof(IComparable).IsAssignableFrom(column.DataType))
                    {
                        sortOrders.Add(column.ColumnName + " ASC");
                        sortOrders.Add(column.ColumnName + " DESC");
                    }
                }
                return sortOrders.AsReadOnly();
            }
        }

        /// <summary>
        /// A new, empty row of a copy of the table's schema (of its whole DataSet, when it has one,
        /// so that asking the row for its parent finds an empty parent table), so neither the
        /// table nor the view gains a row.
        /// </summary>
        public ITableRow SchemaRow
        {
            get
            {
                DataTable table = _dataView.Table;
                DataView schemaView;
                if (table.DataSet != null)
                {
                    DataSet schema = table.DataSet.Clone();
                    schemaView = new DataViewManager(schema).CreateDataView(schema.Tables[table.TableName, table.Namespace]);
                }
                else
                {
                    schemaView = table.Clone().DefaultView;
                }
                return new DataRowViewWrapper(schemaView.AddNew());
            }
        }
    }
}
