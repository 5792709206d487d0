using System;
using System.Data;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// Pairs a column's schema with one cell value taken when the wrapper is built; FieldType
    /// always reports Unknown.
    /// </summary>
    internal class DataColumnWrapper : ITableColumn, IDisposable
    {
        private DataColumn _dataColumn;
        private bool disposed = false;

        public DataColumnWrapper(DataColumn dataColumn, object content)
        {
            _dataColumn = dataColumn;
            Content = content;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Used as destructor for this class.
        /// </summary>
        ~DataColumnWrapper()
        {
            Dispose(false);
        }

        /// <summary>
        /// Disposes resources used by this class.
        /// </summary>
        /// <param name="disposing">True if object is being disposed, otherwise false.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // A column of a DataTable belongs to its table and stays; only a column made
                    // for this wrapper alone is disposed with it.
                    if (_dataColumn.Table == null)
                        _dataColumn.Dispose();
                }

                disposed = true;
            }
        }

        /// <inheritdoc />
        public object Content { get; set; }

        /// <inheritdoc />
        public string ColumnName => _dataColumn.ColumnName;

        /// <inheritdoc />
        public Type DataType => _dataColumn.DataType;

        /// <inheritdoc />
        public LlFieldType FieldType => LlFieldType.Unknown;
    }
}
