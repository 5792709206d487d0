using System;
using System.Data;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// Exposes a DataSet's tables and relations through a DataViewManager of its own, which
    /// Dispose releases. The DataSet itself stays with the caller.
    /// </summary>
    internal class AdoDataProvider : DataProviderWrapper, IDisposable
    {
        private DataViewManager _dataViewManager;
        private bool disposed = false;

        public AdoDataProvider(DataSet dataSet)
        {
            _dataViewManager = new DataViewManager(dataSet);
            Provider = new DataViewManagerDataProvider(_dataViewManager);
        }

        public void Dispose()
        {
            if (!this.disposed)
            {
                _dataViewManager.Dispose();
                disposed = true;
            }
        }
    }
}
