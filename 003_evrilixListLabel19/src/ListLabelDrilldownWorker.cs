/*
 * Runs one drilldown report job on its own report core. SetEventArgs must be called before Print,
 * because it builds the DrilldownPrintJobOptions that Print reads throughout. Print makes a core
 * from the parent's core and registers it with the parent, routes output to the attached preview
 * control and applies a filter built from the child key. It then prints through the parent. Its
 * finally block clears the table filter, unregisters the core and reports the job id back.
 * FinalizePrinting can abort a running job, and a shared lock guards the core field between these
 * paths.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
using System.Runtime.Versioning;

using System.IO;
using Microsoft.Win32;  

namespace evrilix.ListLabel19
{
    using evrilix.ListLabel19.Dom;

    /// <summary>
    /// Runs a drilldown print job in its own report core
    /// </summary>
    internal class ListLabelDrilldownWorker : IDisposable
    {
        #region members
        /// <summary>
        /// parent
        /// </summary>
        protected ListLabel parent = null;

        /// <summary>
        /// drillDownCore
        /// </summary>
        protected LlCore drillDownCore = null;

        /// <summary>
        /// options
        /// </summary>
        protected DrilldownPrintJobOptions options = null;

        /// <summary>
        /// jobFinishedDelegate
        /// </summary>
        protected ListLabel.DrillDownJobFinishedDelegate jobFinishedDelegate;

        /// <summary>
        /// Set by the first Dispose call, so later calls skip releasing the core.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Guards drillDownCore between Print, which creates and clears it, and FinalizePrinting,
        /// which may abort it while it is printing.
        /// </summary>
        private Object lockForDrillDownCore = new Object();

        #endregion

        #region constructor
        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="parentComponent"></param>
        /// <param name="onJobFinished"></param>
        public ListLabelDrilldownWorker(ListLabel parentComponent, ListLabel.DrillDownJobFinishedDelegate onJobFinished)
        {
            parent = parentComponent;
            jobFinishedDelegate = onJobFinished;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// SetEventArgs
        /// </summary>
        /// <param name="e"></param>
        public void SetEventArgs(DrilldownJobEventArgs e)
        {
            options = new DrilldownPrintJobOptions();

            // The job id comes from the event's return value and is passed to jobFinishedDelegate
            // when Print ends.
            options.JobId = e.ReturnValue;
            options.ParentKey = e.ParentKey;
            options.KeyValue = e.KeyValue;
            options.ParentTableName = e.ParentTableName;
            options.PreviewFileName = e.PreviewFileName;
            options.ProjectFile = e.ProjectFileName;
            options.RelationName = e.RelationName;
            options.TableName = e.TableName;
            options.UserParameter = e.UserParameter;
            options.WindowHandle = (IntPtr)e.WindowHandle;
            options.ChildKey = e.ChildKey;
            options.TooltipText = e.TooltipText;
            options.AttachInfo = e.AttachInfo;
            // File selection is off for drilldown jobs; Print sets it again after handing the
            // options to the core.
            options.ShowFileSelect = false;
            options.CultureInfo = e.CultureInfo;
        }

        /// <summary>
        /// Print
        /// </summary>
        public void Print()
        {
            lock (lockForDrillDownCore)
            {
                // Creating and registering the core under the lock keeps FinalizePrinting from
                // running between the two steps. With ForceSingleThread, the key is SingleThreadId
                // instead of the calling thread's id, and the finally block unregisters with the
                // same key.
                drillDownCore = new LlCore(parent.InternalCore(false));
                parent.SetCoreForThreadId(parent.ForceSingleThread ? ListLabelPrintWorker.SingleThreadId : Thread.CurrentThread.ManagedThreadId, drillDownCore);
            }

            // The job's culture applies to the whole thread that runs Print.
            Thread.CurrentThread.CurrentCulture = options.CultureInfo;

            drillDownCore.Options = options;
            options.ShowFileSelect = false;

            drillDownCore.LlSetOption(LlOption.NoNoTableCheck, 1);
            parent.Core.ParentHandle = options.WindowHandle;
            parent.Core.LlAssociatePreviewControl(options.AttachInfo, 3);
            // Output always goes to the preview control, with no print-options dialog and no box.
            options.Destination = LlPrintMode.PreviewControl;
            options.ShowPrintOptions = false; // we do not allow print option dialog box for DrilldownReportViewers
            options.BoxType = LlBoxType.None;

            // we need to reinit the file name for export in the DR viewer

            parent.Core.LlXSetParameter(LlExtensionType.Export, "PRV", "Export.File", System.IO.Path.GetFileName(options.PreviewFileName));
            // Export name and folder are split from PreviewFileName; for example "C:\out\job.ll"
            // gives "job.ll" and "C:\out".
            parent.Core.LlXSetParameter(LlExtensionType.Export, "PRV", "Export.Path", System.IO.Path.GetDirectoryName(options.PreviewFileName));

            var provider = parent.GetDataProvider();
            // This throw happens before the try block, so the finally cleanup and the finished
            // callback are not reached on this path.
            if (provider == null)
            {
                throw new LL_Printing_Exception("Drilldown is only supported for DataSources implementing IDataProvider.");
            }

            try
            {
                if (!String.IsNullOrEmpty(options.ChildKey))
                {
                    // ChildKey may hold several tab-separated column names. Only the text after
                    // the last dot of each name is kept, and a name without a dot is kept whole.
                    // For example, "Orders.CustomerID\tOrders.Region" with KeyValue "42" becomes
                    // "CustomerID\tRegion=42".
                    string[] columnNames = options.ChildKey.Split(new char[] { '\t' });
                    string filter = string.Empty;
                    foreach (string columnName in columnNames)
                    {
                        if (!string.IsNullOrEmpty(filter))
                        {
                            filter += "\t";
                        }
                        filter += columnName.Substring(columnName.LastIndexOf('.') + 1);
                    }
                    options.FilterString = filter + "=" + options.KeyValue;
                }

                options.DataSource = provider;
                parent.Print();
            }
            catch (Exception exp)
            {
                // If the parent core is still printing, the exception goes on to the caller after
                // the finally block runs.
                if (parent.Core.IsPrinting)
                {
                    throw;
                }

                // A user abort or missing data is dropped silently; any other error is logged and
                // shown in a message box owned by the drilldown window.
                if (!(exp is LL_User_Aborted_Exception || exp is LL_NoData_Exception))
                {
                    LlCore.LogExceptionDetails(exp);
                    CtlHelper.CtlMessageBoxEx(options.WindowHandle, exp.Message, string.Empty, 0, 0);
                }
            }
            finally
            {
                // clean up...
                if (!String.IsNullOrEmpty(options.TableName))
                {
                    // Clears the filter on the named table so the provider is left unfiltered
                    // after this job.
                    var tableRef = provider.GetTable(options.TableName);
                    tableRef.ApplyFilter(string.Empty);
                }

                lock (lockForDrillDownCore)
                {
                    // Unregisters with the key used in Print and clears the field under the lock,
                    // so a later FinalizePrinting finds nothing to abort.
                    parent.DisposeCoreFromThreadId(parent.ForceSingleThread ? ListLabelPrintWorker.SingleThreadId : Thread.CurrentThread.ManagedThreadId);
                    drillDownCore = null;
                }

                // Runs for every job that reaches the try block, including failed ones.
                jobFinishedDelegate(options.JobId);
            }
        }

        /// <summary>
        /// FinalizePrinting
        /// </summary>
        internal void FinalizePrinting()
        {
            lock (lockForDrillDownCore)
            {
                // Aborts only when a core exists and is printing; otherwise the call does nothing.
                if ((drillDownCore != null) && (drillDownCore.IsPrinting))
                {
                    drillDownCore.LlPrintAbort();
                }
            }
        }
        #endregion

        #region IDisposable members

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// destructor
        /// </summary>
        ~ListLabelDrilldownWorker()
        {
            Dispose(false);
        }

        /// <summary>
        /// Used by Dispose.
        /// </summary>
        /// <param name="disposing"></param> 
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Clean up all managed objects which implement the IDisposable interface
                    // by calling the Dispose method.
                    if (drillDownCore != null)
                    {
                        // After a completed Print the field is already null, so this releases a
                        // core only while one is still held.
                        drillDownCore.Dispose();
                        drillDownCore = null;
                    }
                }

            }
            disposed = true;
        }
        #endregion
    }
}
