using evrilix.ListLabel19;
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;

namespace evrilix.ListLabel19
{
	internal class ListLabelPrintWorker : IDisposable
	{
		/// <summary>
		/// Key under which the per-thread core is stored when ForceSingleThread is set, used in
		/// place of the managed thread id.
		/// </summary>
		internal static int SingleThreadId { get { return -1; } }

		// Private fields

		ListLabel parent;
		DesignerPrintJobOptions options;
		AutoResetEvent threadStarted;
		bool doExport;
		LlJobState threadJob;
		int jobHandle;

		object thisLock = new object();

		/// <summary>
		/// Represents a thread for ListLabel to print (and if a PreviewControl is associated, to preview) the report.
		/// </summary>
		/// <param name="parentComponent">The print document component.</param>
		public ListLabelPrintWorker(ListLabel parentComponent)
		{
			parent = parentComponent;

			threadStarted = new AutoResetEvent(false);
		}

		// Needed internally for the dispose mechanism
		internal int GetThreadState()
		{
			// The numeric values are those of LlJobState: 0 is Stopped and 2 is Running.
			return (int)threadJob;
		}

		/// <summary>
		/// Waits for ListLabel printing thread to start. Useful to let the user wait while ListLabel creates the first page.
		/// </summary>
		public void WaitForThreadStart()
		{
			// Blocks until Print has installed the core and captured the job handle.
			// AutoResetEvent releases one waiter per Set.
			threadStarted.WaitOne();
		}

		/// <summary>
		/// Returns if we are currently exporting to a file. 
		/// </summary>
		public bool IsExporting
		{
			get
			{
				return doExport;
			}
		}

		/// <summary>
		/// Set the print event arguments for the current print.
		/// </summary>
		public void SetEventArgs(DesignerPrintJobEventArgs e)
		{
			// Print holds this lock for the whole job, so new options cannot replace those of a
			// job that is still running.
			lock (thisLock)
			{
				options = new DesignerPrintJobOptions();
				options.ProjectFile = e.ProjectFileName;
				options.OriginalProjectFile = e.OriginalProjectFileName;
				options.ControlHandle = e.ControlHandle;
				options.EventHandle = e.EventHandle;
				options.PageCount = e.PageCount;
				options.ShowFileSelect = false;
				options.FixedExportFormat = e.FixedExportFormat;
				options.SuppressDialog = e.SuppressDialog;

				if (e.Function == LlDesignerPrintJob.StartExport)
					doExport = true;
				else
					doExport = false;
			}
		}

		/// <summary>
		/// Aborts the printing thread.
		/// </summary>
		public void FinalizePrinting()
		{
			// The empty lock blocks until a running Print has left its finally block, so on return
			// the job is fully torn down.
			Abort();

			lock (thisLock)
			{
			}
		}

		/// <summary>
		/// Abort printing
		/// </summary>
		public void Abort()
		{
			// Calls the native abort only while a job runs. It uses the handle captured by Print,
			// from any thread.
			if (threadJob != LlJobState.Stopped)
			{
				switch (LlCore.CurrentProcessType)
				{
					case LlCore.ProcessType.pt32Bit:
						NativeMethods.LlPrintAbort32(jobHandle);
						break;
					case LlCore.ProcessType.pt64Bit:
						NativeMethods.LlPrintAbort64(jobHandle);
						break;
					default:
						throw new PlatformNotSupportedException("Platform not supported by List & Label");
				}
			}
		}

		/// <summary>
		/// Releases association with the LL printing job and the preview control, as well as closes the window.
		/// </summary>
		/// <param name="alsoEmptyPreviewControl">Should the preview control be emptied as well?</param>
		protected void ReleasePreviewControl(bool alsoEmptyPreviewControl)
		{
			// The second argument is 0 when the preview control should be emptied and 1 when its
			// content should stay.
			parent.Core.LlAssociatePreviewControl(IntPtr.Zero, alsoEmptyPreviewControl ? 0 : 1);
		}

		/// <summary>
		/// This function is responsible for printing or previewing the report.
		/// </summary>
		/// <remarks>
		/// This function is executed within a thread. It is recommended not to execute code that may lead to
		/// problems within a thread context. Furthermore please be aware that properties and methods of 
		/// other Windows Forms controls should be run in the same thread they were created in.
		/// </remarks>
		public void Print()
		{
			// Set a message to the target control that it will create the LL Preview control
			NativeMethods.PostMessage(options.ControlHandle, 1059u, System.IntPtr.Zero, System.IntPtr.Zero);

			// The whole job, including cleanup, runs under thisLock. FinalizePrinting and
			// SetEventArgs rely on this.
			lock (thisLock)
			{
				threadJob = LlJobState.Running;

				// The core copy is stored under a key, and the finally block must dispose it under
				// the same key.
				if (!parent.ForceSingleThread)
					parent.SetCoreForThreadId(Thread.CurrentThread.ManagedThreadId, new LlCore(parent.InternalCore(false)));
				else
					parent.SetCoreForThreadId(SingleThreadId, new LlCore(parent.InternalCore(false)));

				// Set new options
				parent.Core.Options = options;
				// Captured so that Abort, called from another thread, can address this job.
				jobHandle = parent.Core.Handle;

				// Keep foreground
				NativeMethods.SetEvent(options.EventHandle);
				// Both signals fire after setup and before printing, so waiters continue while the
				// report is still being produced.
				threadStarted.Set();

				// Saved because the preview branch switches compression off. It is restored in the
				// finally block.
				bool oldStorageMode = parent.CompressStorage;

				// Printing options
				parent.Core.LlSetOption(LlOption.NoNoTableCheck, 1);
				parent.Core.ParentHandle = options.ControlHandle;
				parent.DefinePrintOptions += new DefinePrintOptionsHandler(parent_DefinePrintOptions);
				parent.Core.LlSetOptionString(LlOptionString.OriginalProjectFileName, options.OriginalProjectFile);

				if (!doExport)
				{
					parent.Core.LlAssociatePreviewControl(options.ControlHandle, 1);
					options.ShowPrintOptions = false;
					options.BoxType = LlBoxType.None;
					options.Destination = LlPrintMode.PreviewControl;

					parent.IncrementalPreview = true;
					parent.CompressStorage = false;

					// The temporary file's full path is split into a file name and a directory,
					// because the core takes them as two separate settings.
					string tempFileName = LlCore.LlGetTempFileName("~", "ll", 0);
					parent.Core.LlSetOptionString(LlOptionString.PreviewFileName, Path.GetFileName(tempFileName));
					parent.Core.LlPreviewSetTempPath(Path.GetDirectoryName(tempFileName));
				}
				else
				{
					options.ShowPrintOptions = true;
					options.BoxType = LlBoxType.StandardAbort;
					options.Destination = LlPrintMode.Export;
					parent.Core.LlSetOptionString(LlOptionString.PreviewFileName, string.Empty);
					parent.Core.LlPreviewSetTempPath(string.Empty);

					string exportsAllowed = parent.Core.LlGetOptionString(LlOptionString.Exports_Allowed);
					// In export mode the "PRV;" entry is removed from the allowed export list for
					// this job.
					exportsAllowed = exportsAllowed.Replace("PRV;", string.Empty);
					parent.Core.LlSetOptionString(LlOptionString.Exports_Allowed, exportsAllowed);
				}

				// Print or Preview
				try
				{
					parent.Print();
				}
				catch (Exception ex)
				{
					// Message only if it is not a user abort
					if ((!(ex is LL_User_Aborted_Exception)) && (!(ex is LL_NoData_Exception)))
					{
						// Relase the preview once again if something went wrong
						if (!doExport)
							ReleasePreviewControl(true);

						LlCore.LogExceptionDetails(ex);
							
						CtlHelper.CtlMessageBoxEx(options.ControlHandle, ex.Message, string.Empty, 0, 0);
					}
				}
				finally
				{
					// Reset options
					parent.DefinePrintOptions -= parent_DefinePrintOptions;
					parent.Core.Options = null;
					parent.CompressStorage = oldStorageMode;
					// The project file named in the event args is deleted after every run, whether
					// it succeeded or failed.
					System.IO.File.Delete(options.ProjectFile);

					// Marked Stopped before the core is disposed, so Abort no longer uses this
					// job's handle.
					threadJob = LlJobState.Stopped;

					// release the preview control now
					ReleasePreviewControl(false);

					if (!parent.ForceSingleThread)
						parent.DisposeCoreFromThreadId(Thread.CurrentThread.ManagedThreadId);
					else
						parent.DisposeCoreFromThreadId(SingleThreadId);

					// Let the foreground proceed
					NativeMethods.SetEvent(options.EventHandle);
				}
			}
		}

		private void parent_DefinePrintOptions(object sender, EventArgs e)
		{
			// A PageCount of 0 means no page limit. The limit applies to preview only, never to
			// export.
			if (options.PageCount != 0 && !doExport)
				parent.Core.LlPrintSetOption(LlPrintOption.LastPage, options.PageCount);
		}

		#region IDisposable Members

		/// <summary>
		/// Releases the resources allocated by the current object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Finalizer releases allocated resources as well.
		/// </summary>
		~ListLabelPrintWorker()
		{
			Dispose(false);
		}

		/// <summary>
		/// Only the managed event is released. On the finalizer path nothing is freed.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					if (threadStarted != null)
					{
						threadStarted.Dispose();
						threadStarted = null;
					}
				}

				disposed = true;
			}
		}

		bool disposed = false;

		#endregion
		
		// Constants

		enum LlJobState
		{
			Stopped = 0,
			Running = 2
		}
	}
}
