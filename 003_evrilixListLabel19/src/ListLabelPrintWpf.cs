/*
 * Turns the data of an IDataProvider into a printed, previewed or exported report, or into the
 * input for the layout designer, by passing it to the Core object.
 * PrintReportFromRelationalDataSource registers the provider's tables and relations through
 * PassDataStructureFromRelationalDataSource and starts a print job. It then loops over pages and
 * over whichever table the core names next, handing each row set to PrintInterfaceTable, which
 * recurses into child tables along relations. DesignFromRelationalDataSource registers the same
 * structure and then opens the designer. The tables and relations of the current provider and the
 * passed and suppressed name sets are shared by these methods, and CleanUpDataStructure resets the
 * name sets before each registration.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using evrilix.ListLabel19.DataProviders;
using Microsoft.Win32;
using System.Reflection;
using evrilix.ListLabel19.DesignerExtensions;
using System.Runtime.Versioning;

namespace evrilix.ListLabel19
{
	[ComVisible(true)]
	[CLSCompliant(true)]
	[DefaultProperty("DataSource")]
	[DesignerCategoryAttribute("Component")]
	[DesignTimeVisible(true)]
	[ToolboxBitmap(typeof(resfinder), "evrilix.ListLabel19.ListLabel.bmp")]
	[Description("The main component used for printing, designing and exporting.")]
	[DefaultBindingProperty("")]
	[ComplexBindingProperties("DataSource", "DataMember")]
    [ToolboxItem(true)]
	public partial class ListLabel : System.ComponentModel.Component, IDesignerFunctionEnumeration, IDesignerObjectEnumeration, IDisposable
	{
		#region constants
		private const string CategoryPrintDesign = "Print & Design methods";
		private const string CategoryDesigner = "Designer";
		private const string CategoryPreview = "Preview";
		private const string CategoryPrint = "Print";
		private const string CategoryRepres = "Representation Codes";
		private const string CategoryConfigurations = "Configurations";
		private const string CategoryData = "Data";
		/// <summary>
		/// Object handled is a metafile.
		/// </summary>
		protected const int OBJ_ENHMETAFILE = 13;
		/// <summary>
		/// Object handled is a bitmap.
		/// </summary>
		protected const int OBJ_BITMAP = 7;
		#endregion
		#region Database Member
		
		/// <summary>
		/// Set from the provider by PassDataStructureFromRelationalDataSource and by
		/// DesignFromRelationalDataSource; read when relations are registered with the core.
		/// </summary>
		private ReadOnlyCollection<ITableRelation> relationsOfCurrentProvider = null;
		/// <summary>
		/// Set together with the relations; the print job decides whether it can show percentage
		/// progress from whether the first table in this collection supports Count.
		/// </summary>
		private ReadOnlyCollection<ITable> tablesOfCurrentProvider = null;
		#endregion
		#region members legacy
		
		private LlCallbackHandler _callbackHandler;
		private bool _enableCallbacks;
		#endregion
		private LlDialog3DText _dialog3DText;
		private LlDialogFrame _dialogFrame;
		#region members
		
		private System.Object _previewControl;

		
		private DesignerFunctionCollection _designerFunctions;
		
		private DesignerObjectCollection _designerObjects;
		
		private DesignerActionCollection _designerActions;
		
		private LlDebug _debug;
		
		private ListLabelExportOptions _exportOptions;
		
		private ProjectParameters _projectParamaters;
		
		private FileExtensions _fileExtensions;

		
		private evrilix.ListLabel19.LlCore _core;
		#endregion
		#region Auto Define

		internal bool _isAutoDefineMode;

		private int _creatingThreadId;

        #region Event Handlers

        private AutoDefineElementHandler _autoDefineVariableHandler;
        private AutoDefineElementHandler _autoDefineFieldHandler;
        private AutoDefineNewLineHandler _autoDefineNewLineHandler;
        private AutoDefineNewPageHandler _autoDefineNewPageHandler;
        private AutoDefineDataItemHandler _autoDefineTableHandler;
        private AutoDefineDataItemHandler _autoDefineTableSortOrderHandler;
        private AutoDefineDataItemHandler _autoDefineTableRelationHandler;
        private DefineVariablesHandler _defineVariablesHandler;
        private DefineFieldsHandler _defineFieldsHandler;
        private DefinePrintOptionsHandler _definePrintOptionsHandler;
        private ShowHelpHandler _showHelpHandler;
        private EnableMenuHandler _enableMenuHandler;
        private ModifyMenuHandler _modifyMenuHandler;
        private SelectMenuHandler _selectMenuHandler;
        private ViewerButtonStateHandler _viewerButtonStateHandler;
        private ViewerButtonClickedHandler _viewerButtonClickedHandler;
        private VariableHelpTextHandler _variableHelpTextHandler;
        private ExpressionErrorHandler _expressionErrorHandler;
        private FailsFilterHandler _failsFilterHandler;
        private ChangeDCPropertiesCreateHandler _changeDCPropertiesCreateHandler;
        private ChangeDCPropertiesPageHandler _changeDCPropertiesPageHandler;
        private ChangeDCPropertiesDocHandler _changeDCPropertiesDocHandler;
        private InfoMeterHandler _infoMeterHandler;
        private DrawTableLineHandler _drawTableLineHandler;
        private DrawTableFieldHandler _drawTableFieldHandler;
        private DrawProjectHandler _drawProjectHandler;
        private DrawPageHandler _drawPageHandler;
        private DrawObjectHandler _drawObjectHandler;
        private HostPrinterHandler _hostPrinterHandler;
        private EvaluateHandler _evaluateHandler;
        private EditUserObjectHandler _editUserObjectHandler;
        private DrawUserObjectHandler _drawUserObjectHandler;
        private PrintJobInfoHandler _printJobInfoHandler;
        private SaveFilenameHandler _saveFilenameHandler;
        /// <summary>
        /// The print code tests this field for null before it builds NotifyProgressEventArgs, so no
        /// progress arguments are created when no listener is attached.
        /// </summary>
        private NotifyProgressHandler _notifyProgressHandler;
        private ProjectLoadedHandler _projectLoadedHandler;
        private DesignerPrintJobHandler _designerPrintJobHandler;
        
        private DrilldownJobHandler _drilldownJobHandler;
        private System.EventHandler<System.EventArgs> _eventHandler;
        private System.EventHandler<HyperLinkClickedEventArgs> _hyperLinkClickedHandler;
        #endregion
        #endregion
        #region Dispose function
        private bool _disposed;
		#endregion

		#region Designer Workspace
		private ListLabelDesignerWorkspace internalDesignerWorkspace;
		#endregion

		/// <summary>
		/// Static, so a single value is shared by every ListLabel instance in the process.
		/// </summary>
		private static int jobId;
		private ListLabelPrintWorker _worker;
		private System.Threading.Thread _designerPrintJobThread;
		private object m_DataSource;
		private bool _forceSingleThread;
		private LlDataSource m_MasterSource;
		private LlDataSourceEnumerator m_MasterSourceEnumerator;
		private DesignerFunctionCollection.DesignerFunctionEnumerator m_DesignerFunctionEnumerator;
		private DesignerObjectCollection.DesignerObjectEnumerator m_DesignerObjectEnumerator;

		/// <summary>
		/// Runs a whole print job. The parameters act only as defaults: when Core.Options is set,
		/// its ProjectFile, ShowFileSelect, ShowPrintOptions, Destination and BoxType replace them.
		/// In master mode each row of the DataMember table is defined as variables and drives one
		/// pass through the report. Otherwise the report runs once, and the core decides which
		/// tables are printed.
		/// </summary>
		protected virtual void PrintReportFromRelationalDataSource(IDataProvider dataSource, string projectFile, bool showFileSelect, LlPrintMode printMode, LlBoxType boxType, IntPtr windowHandle, string dialogTitle, bool showPrintOptions, string tempPath)
		{
			// Precondition: a provider without tables throws before any core call is made.
			if(dataSource.Tables.Count <= 0)
			{
				throw new LL_NoData_Exception("The given DataProvider contains no data. At least one table is necessary.");
			} //if((dataSource.Tables.Count <= 0)

			//pulling this up to be able to process empty data sets
			if (Core.Options != null)
			{
				// Example: if Options.Destination is Preview, the job previews even when the
				// caller passed Export.
				projectFile = Core.Options.ProjectFile;
				showFileSelect = Core.Options.ShowFileSelect;
				showPrintOptions = Core.Options.ShowPrintOptions;
				printMode = Core.Options.Destination;
				boxType = Core.Options.BoxType;
			}	

            // For a normal job sent to a preview control, the file name of a
            // ListLabelPreviewControl is cleared before the new job starts, so it no longer refers
            // to the previous output.
            if (!(Core.Options is DrilldownPrintJobOptions) && printMode == LlPrintMode.PreviewControl)
            {
                if (this.PreviewControl is ListLabelPreviewControl pc && !string.IsNullOrEmpty(pc.FileName))
                    pc.FileName = string.Empty;
            }
            // Starts true only for Preview. If the options dialog is shown, it can be recomputed
            // from the destination the user picks.
            bool directPreview = (printMode == LlPrintMode.Preview);
			
			// Saved so that IncrementalPreview can be restored when a PreviewControl job finishes.
			bool temporaryIncrementalPreview = IncrementalPreview;

			int rowsCount = 0;

			// A drilldown job prints from the data source carried in its options. Any other job
			// initialises drilldown for itself instead.
			if (Core.Options is DrilldownPrintJobOptions drilldownPrintJobOptions)
			{
				dataSource = drilldownPrintJobOptions.DataSource;
			}
			else
				InitDrillDown();

			//Add the report parameters to the core property
			InitReportParameterPrinting();
			//Initializes the printjob		
			InitPrintingFromRelationalDataSource(dataSource, projectFile, showFileSelect, printMode, dialogTitle, tempPath, LlProject.List);
			// From here on, the file name stored on Core is used rather than the argument.
			projectFile = Core.FileNamePendingPrint;

			ITable table = null;
			IEnumerator<ITableRow> rowEnumerator = null;

			// Master mode needs both AsVariables and a DataMember. Without a DataMember it is
			// switched off below.
			bool masterMode = (AutoMasterMode == LlAutoMasterMode.AsVariables);
			int tableCount = 0;
			if (!string.IsNullOrEmpty(this.DataMember))
			{
				table = dataSource.GetTable(this.DataMember);

				// rowsCount stays 0 when the table cannot report a count.
				if (table.SupportsCount)
					rowsCount = table.Count;
			}
			else
			{
				masterMode = false;
			}
			
			/* define all tables for further data handling */
			PassDataStructureFromRelationalDataSource(dataSource);

			// Progress is based on the first registered table, not on the DataMember table. This
			// relies on PassDataStructureFromRelationalDataSource having just filled
			// tablesOfCurrentProvider.
			bool showProgress = (this.tablesOfCurrentProvider.Count > 0 && this.tablesOfCurrentProvider[0].SupportsCount);

			// Meter-style boxes need a percentage, so without a known count they are replaced by a
			// Marquee box.
			if (!showProgress && (boxType == LlBoxType.NormalMeter || boxType == LlBoxType.BridgeMeter ||boxType == LlBoxType.StandardAbort))
			{
				boxType = LlBoxType.Marquee;
			}

			LlBoxType boxTypeFinal = boxType;
			// In web apps no box is shown at all. The unmodified boxType is still passed to
			// PrintInterfaceTable later.
			if (IsRunningInWebApp())
				boxTypeFinal = LlBoxType.None;
			Core.LlPrintWithBoxStart(LlProject.List, Core.FileNamePendingPrint, printMode, boxTypeFinal, Core.GetActiveWindow(), dialogTitle);

			// Listeners can set print options here, after the job has started and before the
			// export options and the dialog are applied.
			OnDefinePrintOptions(EventArgs.Empty);
			if((printMode == LlPrintMode.Export) || (printMode == LlPrintMode.Preview) ||(printMode == LlPrintMode.PreviewControl))
			{
				SetExportOptions(printMode);
			}

			// Read now, while the job is open. If it is empty, the name is derived from the
			// project file after printing.
			string previewfilename = Core.LlGetOptionString(LlOptionString.PreviewFileName);

            string exportOption = null;
            bool suppressDialog = false;
            // Designer print jobs can force a fixed export format and suppress the print options
            // dialog.
            if (Core.Options is DesignerPrintJobOptions)
            {
                exportOption = ((DesignerPrintJobOptions)Core.Options).FixedExportFormat;
                suppressDialog = ((DesignerPrintJobOptions)Core.Options).SuppressDialog;
            }

            if (!string.IsNullOrEmpty(exportOption))
                Core.LlPrintSetOptionString(LlPrintOptionString.Export, exportOption);

            if (!suppressDialog)
            {
                /* do not show dialog if running in web app */
                if (showPrintOptions && !IsRunningInWebApp())
                {
                    // Options are set before the dialog, and the start page is reset to 1 after
                    // it. The preview decision follows the dialog's destination choice, except
                    // when the destination is PreviewControl.
                    Core.LlPrintSetOption(LlPrintOption.Dialog_OnlyPrinterCopies, 1);
                    Core.LlPrintOptionsDialog(Core.GetActiveWindow(), dialogTitle);
                    Core.LlPrintSetOption(LlPrintOption.StartPage, 1);
                    if (printMode != LlPrintMode.PreviewControl)
                        directPreview = (Core.LlPrintGetOption(LlPrintOption.Dialog_Destination) == 2);
                }
            }
			
			string printerName = string.Empty;
			string paperFormat = string.Empty;
			// The printer name becomes the progress box text when no dialog title is given.
			Core.LlPrintGetPrinterInfo(ref printerName, ref paperFormat);

			string boxText;
			if (string.IsNullOrEmpty(dialogTitle)) 
				boxText = printerName;
			else
				boxText = dialogTitle;

			if(masterMode)
			{
				// The first master row is defined before printing starts. An empty master table
				// throws instead of producing an empty report.
				rowEnumerator = table.Rows.GetEnumerator();
				if(rowEnumerator.MoveNext())
					this.DefineData(dataSource, rowEnumerator.Current, 0);
				else
					throw new LL_NoData_Exception("Database contains no data or is not accessible.");
			} //if(masterMode)

			// In master mode rows are defined at level 1. Only level 0 enables per-row progress in
			// PrintInterfaceTable, so master mode reports progress per master row instead.
			int level = masterMode ? 1 : 0;

			/* start print process - print empty document; got page count! */
			OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
			// Each false return from LlPrint raises the new-page event again and retries until the
			// page is accepted.
			try
			{
                while (!Core.LlPrint())
                {
                    OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
                }
			} //try
			catch(LL_CannotCreateTempFile_Exception)
			{
				// Rethrown with a message that points to the export path and file rights.
				throw new LL_CannotCreateTempFile_Exception("No sufficient rights to create a file. When printing to export, make sure you have assigned sufficient rights to Export.Path and Export.File");
			}//catch(LL_CannotCreateTempFile_Exception)

			/* process all pages */
			while(Core.LlPrintGetOption(LlPrintOption.PageIndex) <= Core.LlPrintGetOption(LlPrintOption.LastPage))
			{
				// Each pass of the enclosing loop handles one master row, or the single pass
				// outside master mode. The loop stops once PageIndex passes LastPage.
				int currentTableNo = 0;
				int returnValue2 = 0;
				string llTableName = String.Empty;
				ITable innerTable = null;
				/* process all tables */
				
				if(Core.LlPrintDbGetRootTableCount() != 0)
				{
					// Asks the core which table to print next. An empty name ends the loop. The
					// loop repeats while the last table returned -996, fetching the core's next
					// current table each time.
					do
					{
						llTableName = Core.LlPrintDbGetCurrentTable();
						if (String.IsNullOrEmpty(llTableName))
							break;
						//
						if(llTableName.Equals("LLStaticTable"))
						{
							// LLStaticTable is registered without rows, so its fields are printed
							// once and then ended. On -998 the new-page event and LlPrint run
							// before the call is retried.
							returnValue2 = Core.LlPrintFields();
							while(returnValue2 == -998)
							{
								OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
								Core.LlPrint();
								returnValue2 = Core.LlPrintFields();
							} //while(returnValue2 == -998)

							// Ending is retried the same way on -998, but here only the event is
							// raised, without LlPrint.
							returnValue2 = Core.LlPrintFieldsEnd();
							while(returnValue2 == -998)
							{
								OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
								returnValue2 = Core.LlPrintFieldsEnd();
							} //while(returnValue2 == -998)

						} //if(llTableName.Equals("LLStaticTable"))
						else
						{
							/* print content of table */
							string tableSortOrder = Core.LlPrintDbGetCurrentTableSortOrder();
							// Data source access (child lookup, filter, sort, enumerator creation)
							// is done under _lockObject. The printing itself happens outside the
							// lock.
							IEnumerator<ITableRow> tableRowEnumerator;
							/* get the table to print */
							lock (_lockObject)
							{
								// In master mode with a relation, rows come from the current
								// master row through that relation. Otherwise the whole table is
								// fetched by name. A null child table throws.
								if (masterMode && !(string.IsNullOrEmpty(Core.LlPrintDbGetCurrentTableRelation())))
								{
									ITableRow row = rowEnumerator.Current;

									/* get child table */
									innerTable = row.GetChildTable(dataSource.GetRelation(Core.LlPrintDbGetCurrentTableRelation()));
									if (innerTable == null)
										throw new LL_BadDatabaseStructure_Exception("GetChildTable() did not return any data.");
								}
								else
								{
									innerTable = dataSource.GetTable(llTableName);
								}

								// apply WhereCondition from driling down
                                if (Core.Options is DrilldownPrintJobOptions options && options.TableName == innerTable.TableName)
									innerTable.ApplyFilter(options.FilterString);

								// apply report's sort if table supports it
								if (!string.IsNullOrEmpty(tableSortOrder))
									innerTable.ApplySort(tableSortOrder);
								
								// Counts the tables printed in this pass. PrintInterfaceTable uses
								// the count to offset its progress value.
								currentTableNo++;
								tableRowEnumerator = innerTable.Rows.GetEnumerator();
							}
							// The returned value decides whether the do-loop fetches another
							// table.
							returnValue2 = this.PrintInterfaceTable(dataSource, tableRowEnumerator, innerTable, level, currentTableNo, boxText, boxType);
						}
					} while(returnValue2 == -996); //do

				} //if(Core.LlPrintDbGetRootTableCount() != 0)
				
				/* print multiple database tables */
				if (!masterMode)
					break;

				// Reached only in master mode, because otherwise the loop has already exited. It
				// advances to the next master row, and having no more rows ends the job.
				tableCount++;
				bool result = rowEnumerator.MoveNext();
					
				if(!result)
					break;

				if (showProgress)
				{
					// Example: 10 master rows done out of 50 gives Convert.ToInt32(0.2 * 100) = 20
					// percent.
					int updateValue = Convert.ToInt32((tableCount / (double)rowsCount) * 100);
					if(this._notifyProgressHandler != null)
					{
                        NotifyProgressEventArgs args = new NotifyProgressEventArgs(ref boxText, updateValue);
						this.OnNotifyProgress(args);
					} //if(this._notifyProgressHandler != null)
					Core.LlPrintSetBoxText(boxText, updateValue);
				}
				// The project state is reset, the next row is defined, and a new page is started
				// with the same LlPrint retry loop used for the first page.
				Core.LlPrintResetProjectState();
				/* prepare for next page */
				this.DefineData(dataSource, rowEnumerator.Current, 0);
				OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
				while(! (Core.LlPrint()))
				{
					OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
				}
			} //while
			
			// When the job has gone past its last page and AutoDestination is PreviewControl, the
			// job is aborted before LlPrintEnd.
			if (Core.LlPrintGetOption(LlPrintOption.PageIndex) > Core.LlPrintGetOption(LlPrintOption.LastPage))
				if (this.Core != null && this.AutoDestination == LlPrintMode.PreviewControl)
					this.Core.LlPrintAbort();

			// The final progress of 100 is reported only to listeners, not to the core box.
			if ((showProgress) && (_notifyProgressHandler != null))
			{
                NotifyProgressEventArgs args = new NotifyProgressEventArgs(ref boxText, 100);
				OnNotifyProgress(args);
			} //if((showProgress) && (_notifyProgressHandler != null))

			// The job is closed before the master enumerator is disposed and before the preview
			// file is used.
			Core.LlPrintEnd(0);

				
			if (rowEnumerator != null)
				rowEnumerator.Dispose();

			/* now take care of everything else */
			if (string.IsNullOrEmpty(previewfilename))
				previewfilename = Path.ChangeExtension(projectFile, ".ll");
			// Example: project "reports\sales.lst" gives "reports\sales.ll"; with tempPath "tmp"
			// the result becomes "tmp\sales.ll". A name set through the option is moved into
			// tempPath in the same way.
			if (!string.IsNullOrEmpty(tempPath))
			{
                string fileName = Path.GetFileName(previewfilename);
                previewfilename = Path.Combine(tempPath, fileName);
			}
			// Direct preview shows the file and then deletes the preview files.
			if (directPreview)
			{
				Core.LlPreviewDisplay(previewfilename, String.Empty, Core.GetActiveWindow());
				Core.LlPreviewDeleteFiles(previewfilename, String.Empty);
			} //if(directPreview)
			// Restores IncrementalPreview and hands the preview file to whatever object
			// PreviewControl holds. Each type check is independent, and unknown types are ignored.
			if (printMode == LlPrintMode.PreviewControl
				&& !this.IncrementalPreview) // reset preview after page by page building
			{
                this.IncrementalPreview = temporaryIncrementalPreview;

				if (this.PreviewControl != null)
				{
					PrintPreviewControl ppc = this.PreviewControl as PrintPreviewControl;
					if (ppc != null)
						ppc.Document = new ListLabelDocument(new PreviewFile(previewfilename, true));

					PrintPreviewDialog ppd = this.PreviewControl as PrintPreviewDialog;
					if (ppd != null)
						ppd.Document = new ListLabelDocument(new PreviewFile(previewfilename, true));

					ListLabelDocument doc = this.PreviewControl as ListLabelDocument;
					if (doc != null)
						doc.PreviewFile = new PreviewFile(previewfilename, true);

					ListLabelPreviewControl lpc = this.PreviewControl as ListLabelPreviewControl;
					if (lpc != null)
						lpc.FileName = previewfilename;
				}
			}
		}

		/// <summary>
		/// Prints the interface table.
		/// </summary>
		/// <param name="enumerator">The enumerator.</param>
		/// <param name="table">The table.</param>
		/// <param name="level">The level.</param>
		/// <param name="currentTableNo">The current table no.</param>
		/// <param name="printBoxInfo">The print box info.</param>
		/// <param name="boxType">Type of the box.</param>
		/// <returns></returns>
		protected int PrintInterfaceTable(IDataProvider dataSource, IEnumerator<ITableRow> enumerator, ITable table, int level, int currentTableNo, string printBoxInfo, LlBoxType boxType)
		{
			// Returns the result of the final LlPrintFieldsEnd. The enumerator is disposed in the
			// finally block on every exit path, including exceptions.
			int returnValue = 0;
			int tablesCount = Core.LlPrintDbGetRootTableCount();
			try
			{
				// An empty row set skips straight to LlPrintFieldsEnd.
				if (enumerator.MoveNext())
				{
					// Calculate step for progress in scope of _this_ dataset.
					int updateValueStep = Convert.ToInt32(100 / tablesCount);

					int updateValueIncrement = 0;

					int updateValueOld = -1;
					int updateValue = -1;
					int tableRowsCount = 0;

					if (level == 0 && table.SupportsCount)
						tableRowsCount = table.Count;

					do
					{
						ITableRow dataSourceTable = null;
						try
						{
							// get the currently selected row from the datasource
							dataSourceTable = enumerator.Current;
						}
						catch (ArgumentOutOfRangeException)
						{
							break;
						}
						// pass the fields to the print framework
						this.DefineData(dataSource, dataSourceTable, level);
						// exchange progress bar
						if (level == 0 && table.SupportsCount)
						{
							// Example: step 25, second table, 40 rows, 10 already printed gives 25
							// * 1 + Convert.ToInt32(0.25 * 25) = 25 + 6 = 31. A table reporting 0
							// rows shows 100.
							updateValue = tableRowsCount == 0 ? 100 : updateValueStep * (currentTableNo - 1) + Convert.ToInt32((updateValueIncrement / (double)tableRowsCount) * updateValueStep);
							if (this._notifyProgressHandler != null)
							{
                                NotifyProgressEventArgs args = new NotifyProgressEventArgs(ref printBoxInfo, updateValue);
								this.OnNotifyProgress(args);
							} //if(this._notifyProgressHandler != null)

							// The core box is updated only when the value changes. Listeners are
							// notified for every row.
							if (updateValue != updateValueOld)
							{
								// call core, only if really necessary.
								Core.LlPrintSetBoxText(printBoxInfo, updateValue);
								updateValueOld = updateValue;
							}
						}
						else if (!table.SupportsCount)
						{
							Core.LlPrintSetBoxText(printBoxInfo, 0);
						}

						// Raised before every row so that listeners can add fields for that line.
						this.OnAutoDefineNewLine(new AutoDefineNewLineEventArgs(false));

						// On -998 a new page is started, the new-line event is raised again and
						// the same row is retried.
						returnValue = Core.LlPrintFields();
						while (returnValue == -998)
						{
							OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
							Core.LlPrint();
							OnAutoDefineNewLine(new AutoDefineNewLineEventArgs(false));
							returnValue = Core.LlPrintFields();
						} //while(returnValue == -998)
						// Past the last page the row loop stops. LlPrintFieldsEnd below still
						// runs.
						if (Core.LlPrintGetOption(LlPrintOption.PageIndex) > Core.LlPrintGetOption(LlPrintOption.LastPage))
						{
							if (this.Core != null && this.AutoDestination == LlPrintMode.PreviewControl)
								this.Core.LlPrintAbort();
							break;
						}

						// While the core returns -996 after a row, it asks for the sub-tables of
						// that row. Each sub-table's result is checked again by this loop.
						while (returnValue == -996)
						{
							if (Core.LlPrintDbGetCurrentTable().Equals("LLStaticTable"))
							{
								returnValue = Core.LlPrintFields();
								while (returnValue == -998)
								{
									OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
									Core.LlPrint();
									returnValue = Core.LlPrintFields();
								} //while(returnValue == -998)

								returnValue = Core.LlPrintFieldsEnd();
								while (returnValue == -998)
								{
									OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
									returnValue = Core.LlPrintFieldsEnd();
								} //while(returnValue == -998)

							} //if(llTableName.Equals("LLStaticTable"))
							else
							{
								// A relation name the provider doesn't know passes -55 to
								// LLException.CheckReturn.
								var tableRelation = dataSource.GetRelation(Core.LlPrintDbGetCurrentTableRelation());
								if (tableRelation == null)
									LLException.CheckReturn(-55);

								IEnumerator<ITableRow> childRowEnumerator = null;
								ITable enumeratorChild;
								lock (_lockObject)
								{
									// The child rows come from the current row through the
									// relation. The report's sort is applied, and the child table
									// is printed recursively one level deeper with table number 0,
									// which turns off its progress.
									enumeratorChild = dataSourceTable.GetChildTable(tableRelation);
									if (enumeratorChild != null)
									{
										string tableSortOrder = Core.LlPrintDbGetCurrentTableSortOrder();
										if (!string.IsNullOrEmpty(tableSortOrder))
										{
											enumeratorChild.ApplySort(tableSortOrder);
										}
										childRowEnumerator = enumeratorChild.Rows.GetEnumerator();
									}
								}

								if (enumeratorChild != null)
								{
									returnValue = this.PrintInterfaceTable(dataSource, childRowEnumerator, enumeratorChild, level + 1, 0, printBoxInfo, boxType);
								}
								else
								{
									// Without a child table, the sub-table is ended at once so the
									// core can continue.
									returnValue = Core.LlPrintFieldsEnd();
									while (returnValue == -998)
									{
										OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
										returnValue = Core.LlPrintFieldsEnd();
									} //while(returnValue == -998)
								}
							}
						}
						
						// Counts the rows printed for the progress formula. Rows that implement
						// IDisposable are disposed after use.
						updateValueIncrement++;

						IDisposable disposable = dataSourceTable as IDisposable;
						if (disposable != null)
							disposable.Dispose();

					} while (enumerator.MoveNext());
				}

				// Runs after all rows, or after an empty or stopped row set, and retries on -998
				// with only the new-page event.
				returnValue = Core.LlPrintFieldsEnd();
				while (returnValue == -998)
				{
					OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
					returnValue = Core.LlPrintFieldsEnd();
				} //while(returnValue == -998)
				return returnValue;
			}
			finally
			{
				enumerator.Dispose();
			}
		} //protected int PrintInterfaceTable (PrintInterfaceTable)

		/// <summary>
		/// Designs from relational data source.
		/// </summary>
		/// <param name="dataSource">The data source.</param>
		/// <param name="designerTitle">The designer title.</param>
		/// <param name="projectType">Type of the project.</param>
		/// <param name="projectFile">The project file.</param>
		/// <param name="showFileSelect">if set to <c>true</c> [show file select].</param>
		protected virtual void DesignFromRelationalDataSource(IDataProvider dataSource, string designerTitle, LlProject projectType, string projectFile, bool showFileSelect) 
		{
			// Same precondition as printing. Web apps are rejected before any state on the
			// component is changed.
			if(dataSource.Tables.Count <= 0)
			{
				throw new LL_NoData_Exception("The given DataProvider contains no data. At least one table is necessary.");
			} //if((dataSource.Tables.Count <= 0)

			// web app???
			if (IsRunningInWebApp())
			{
				throw new LL_NoWebDesigner_Exception("The Designer is not available in web applications. Make sure to deploy predefined projects or a Winforms application for design.");
			} //if (IsRunningInWebApp())

			this.relationsOfCurrentProvider = dataSource.Relations;
			this.tablesOfCurrentProvider = dataSource.Tables;
					
			// Drilldown is only initialised when DrilldownAvailable is set.
			if (this.DrilldownAvailable)
				InitDrillDown();

			//Add the report parameters to the core property
			InitReportParameterPrinting();

			//Passing known and unknown tables to LL.
			PassDataStructureFromRelationalDataSource(dataSource);

			// Providers that cannot supply every table as a base table set core option 172. If
			// they implement ISupplyBaseTables, they also pass their list as a tab-separated
			// string: ["Orders", "Customers"] becomes "Orders\tCustomers" once the trailing tab is
			// removed.
			if (!dataSource.SupportsAnyBaseTable)
			{
				Core.LlSetOption(172, 1);
				if (dataSource is ISupplyBaseTables)
				{
					ReadOnlyCollection<string> availableTablesCollection = ((ISupplyBaseTables)dataSource).GetBaseTableList();
					string availableTables = String.Empty;
					foreach (string currentTable in availableTablesCollection)
					{
						availableTables += currentTable + "\t";
					} //foreach(string currentTable in availableTablesCollection)
					if (availableTables.Length > 0)
						availableTables = availableTables.Remove(availableTables.Length - 1);
					Core.LlSetOptionString(52, availableTables);
				} //if(dataSource is ISupplyBaseTables)
			}

			// The select dialog can replace the name through ref. SaveFilename then reports the
			// chosen name.
			string filename = projectFile;
			/* select project file, if not specified (None) */
			if(showFileSelect)
				Core.LlSelectFileDlgTitleEx(Core.GetActiveWindow(),
					designerTitle,
					projectType,
					ref filename);

			if(this._saveFilenameHandler != null)
				OnSaveFilename(new SaveFilenameEventArgs(filename, false));

			//remove needs flag from projecttype
			projectType = projectType & ~(LlProject)0x8000;

			// With AutoDesignerPreview, PreviewControl is swapped for a marker string, the
			// designer's preview and export options are enabled, and AutoDesignerPrintJobHandler
			// is attached.
			object prev = null;
			if (AutoDesignerPreview)
			{
				prev = PreviewControl;
				PreviewControl = "LLDesignerPreview";
				Core.LlSetOption(LlOption.DesignerPreviewParameter, 1); 
				Core.LlSetOption(LlOption.DesignerExportParameter, 1); 
				Core.LlSetOption(LlOption.DesignerPrintSingleThreaded, 1);
				DesignerPrintJob += new DesignerPrintJobHandler(AutoDesignerPrintJobHandler);
			}

			try
			{
				// Runs inside try so the finally block restores settings even if the designer call
				// throws.
				Core.LlDefineLayout(Core.GetActiveWindow(), designerTitle, projectType, filename);
			}
			finally
			{
				// These settings are restored only without an in-place designer handle. With such
				// a handle they stay in place after this method returns.
				if (AutoDesignerPreview && InplaceDesignerHandle == IntPtr.Zero)
				{
					PreviewControl = prev;
					DesignerPrintJob -= new DesignerPrintJobHandler(AutoDesignerPrintJobHandler);
					Core.LlSetOption(LlOption.DesignerPreviewParameter, 0);
					Core.LlSetOption(LlOption.DesignerExportParameter, 0);
				}
				if (InplaceDesignerHandle == IntPtr.Zero)
					Core.LlSetOption(172, 0);
			}
		}

		//Passed tables and realations should not be printed, because all data is given in passed table.
		private void CleanUpDataStructure()
		{
			// Called at the start of every structure pass. Emptying the sets means names from an
			// earlier job are neither skipped as already passed nor treated as suppressed.
			Core.LlDbAddTable((string)null);
			_passedTables.Clear();
			_passedRelations.Clear();
			_suppressedTables.Clear();
		} //private void CleanUpDataStructure()
		
		#region PassDataStructure()
		internal void PassDataStructureFromRelationalDataSource(IDataProvider dataSource)
		{

			// Holds the table identifiers the pending project uses. With no pending file the list
			// stays empty, and the filters below are bypassed by their IsNullOrEmpty checks.
			List<string> usedIdentifies = new List<string>();
			tablesOfCurrentProvider = dataSource.Tables;
			relationsOfCurrentProvider = dataSource.Relations;
			if (!String.IsNullOrEmpty(Core.FileNamePendingPrint))
				usedIdentifies.AddRange(Core.LlGetUsedIdentifiers(Core.FileNamePendingPrint, LlIdentifierType.Tables, true));
			
			try
			{
				// The wait cursor is set back to Default in the finally block.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				CleanUpDataStructure();
				// LLStaticTable is registered first, so the print loops can handle it by name.
				Core.LlDbAddTable("LLStaticTable");
				AutoDefineDataItemEventArgs args = new AutoDefineDataItemEventArgs(string.Empty, string.Empty);
				#region pass table (only tables!)
				if (string.IsNullOrEmpty(this.DataMember))
				{
					foreach (ITable table in tablesOfCurrentProvider)
					{
						// A table passes when CheckUsedIdentifiers is off, when no project is
						// pending, or when the project uses the table.
						if (!CheckUsedIdentifiers || string.IsNullOrEmpty(Core.FileNamePendingPrint) || usedIdentifies.Contains(table.TableName))
						{
							// Skips duplicate table names, so each table is registered once.
							if (!_passedTables.Contains(table.TableName))
							{
								args = new AutoDefineDataItemEventArgs(table.TableName, table.TableName);
								this.OnAutoDefineTable(args);
								// Suppressed tables are remembered, and relations touching them
								// are skipped below.
								if (!args.Suppress)
								{
									// Advanced sorting support decides whether the core may sort
									// the table.
									LlTableOptions tableOptions = table.SupportsAdvancedSorting ? LlTableOptions.CanSort : LlTableOptions.CanNotSort;
									Core.LlDbAddTable(table.TableName, tableOptions);
									//Adding table to passed tables: needed to check if tables are passed. Don't pass twice :)
									_passedTables.Add(table.TableName);

									// Fields are defined only for tables the project uses. The
									// first real row is used at level 1 unless schema mode is
									// enabled by the component property or by the table type's
									// attribute; in that case, or when there are no rows,
									// SchemaRow is used.
									if (Core.UsedIdentifiersContainTable(table.TableName))
									{
										lock (_lockObject)
										{
											bool fieldsPassed = false;
											bool useTableSchemaForDesignMode = false;

											// Inherited attributes count too, and the first one
											// found wins.
											DesignerDataTypeAttribute[] attributes = (DesignerDataTypeAttribute[])table.GetType().GetCustomAttributes(typeof(DesignerDataTypeAttribute), true);
											if (attributes.Length > 0)
												useTableSchemaForDesignMode = attributes[0].UseTableSchemaForDesignMode;

											if (!UseTableSchemaForDesignMode && !useTableSchemaForDesignMode)
											{
												using (IEnumerator<ITableRow> enumerator = dataSource.GetTable(table.TableName).Rows.GetEnumerator())
												{
													if (enumerator != null && enumerator.MoveNext())
													{
														fieldsPassed = true;
														DefineData(dataSource, enumerator.Current, 1);
													}

												}
											}
											try
											{
												if (!fieldsPassed)
												{
													ITableRow schemaRow = table.SchemaRow;
													IDisposable disposable = schemaRow as IDisposable;
													DefineData(dataSource, schemaRow, 1);
													if (disposable != null)
														disposable.Dispose();

												}
											}
											catch (System.NotImplementedException e)
											{
												// A provider without rows whose SchemaRow throws
												// NotImplementedException ends the pass, with the
												// original exception kept as the inner one.
												throw new LL_NoData_Exception("No data found and SchemaRow not supported by DataSource", e);
											}
										}
									} //if (Core.UsedIdentifiersContainTable(table.TableName))

									// Sort orders are defined for every table that is not
									// suppressed, whether or not the project uses it.
									this.DefineSortOrders(table);
								} //if (!args.Suppress)
								else
								{
									//Table is suppressed, so also its relations.
									_suppressedTables.Add(table.TableName);
								}
							} //if(!_passedTables.Contains(table.TableName))
						} //if (!CheckUsedIdentifiers || string.IsNullOrEmpty(Core.FileNamePendingPrint) || usedIdentifies.Contains(table.TableName))
					} //foreach (ITable table
					if (relationsOfCurrentProvider != null)
					{
						foreach (ITableRelation tableRelation in relationsOfCurrentProvider)
						{
							// A relation is registered only when both of its tables are used by
							// the pending project, or when no project is pending.
							if (string.IsNullOrEmpty(Core.FileNamePendingPrint) || (usedIdentifies.Contains(tableRelation.ParentTableName) && usedIdentifies.Contains(tableRelation.ChildTableName)))
							{
								if (!_suppressedTables.Contains(tableRelation.ParentTableName) && !_suppressedTables.Contains(tableRelation.ChildTableName))
								{
									args = new AutoDefineDataItemEventArgs(string.Empty, tableRelation.RelationName);
									this.OnAutoDefineTableRelation(args);

									if (!args.Suppress)
									{
										// Prefixes each tab-separated column with its table name.
										// Example: child "Orders" with columns "CustID\tRegion"
										// gives "Orders.CustID\tOrders.Region".
										var llColumns = tableRelation.ChildTableName + "." + tableRelation.ChildColumnName.Replace("\t", "\t" + tableRelation.ChildTableName + ".");
										var childColumns = tableRelation.ParentTableName + "." + tableRelation.ParentColumnName.Replace("\t", "\t" + tableRelation.ParentTableName + ".");
										Core.LlDbAddTableRelation(tableRelation.ChildTableName, tableRelation.ParentTableName, tableRelation.RelationName,
											llColumns, childColumns);
									}
								}
							} //if (string.IsNullOrEmpty(Core.FileNamePendingPrint) || (usedIdentifies.Contains(tableRelation.ParentTableName) && usedIdentifies.Contains(tableRelation.ChildTableName)))
						}
					} //if (relationsOfCurrentProvider != null)
				} //if (string.IsNullOrEmpty(this.DataMember))
				#endregion
				#region pass under control of one tabel
				else
				{
					// With a DataMember, only that table is registered, and a missing table
					// throws.
					ITable table = dataSource.GetTable(this.DataMember);
					if (table == null)
						throw new LL_BadDatabaseStructure_Exception("DataMember not found in DataSource.");

					args = new AutoDefineDataItemEventArgs(this.DataMember, this.DataMember);
					OnAutoDefineTable(args);
					if (!args.Suppress)
					{
						LlTableOptions tableOptions = table.SupportsAdvancedSorting ? LlTableOptions.CanSort : LlTableOptions.CanNotSort;
						Core.LlDbAddTable(this.DataMember, tableOptions);
						//Adding table to passed tables: needed to check if tables are passed. Don't pass twice :)
						_passedTables.Add(this.DataMember);

						// Marks the table as master only in AsVariables mode, matching the
						// master-mode loop of the print job.
						if (this.AutoMasterMode == LlAutoMasterMode.AsVariables)
							Core.LlDbSetMasterTable(this.DataMember);

						using (IEnumerator<ITableRow> enumerator = table.Rows.GetEnumerator())
						{
							if (enumerator.MoveNext())
							{
								// Defined at level 0, from the first row or else from the schema
								// row.
								this.DefineData(dataSource, enumerator.Current, 0);
							} //if(enumerator.MoveNext())
							else
							{
								//Table has no data -> Try to get the schema row.
								ITableRow schemaRow = table.SchemaRow;
								IDisposable disposable = schemaRow as IDisposable;
								this.DefineData(dataSource, schemaRow, 0);
								if (disposable != null)
									disposable.Dispose();

							} //else from if(enumerator.MoveNext())
						}

						this.DefineSortOrders(table);
					} //if(!args.Suppress)

					/* get child tables */
					DefineChildTables(dataSource, table);

				} //if (string.IsNullOrEmpty(this.DataMember)) else
				#endregion
			}
			finally
			{
				// Both events are raised with true here, while the print loops pass false. They
				// fire even when the pass throws.
				this.OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(true));
				this.OnAutoDefineNewLine(new AutoDefineNewLineEventArgs(true));
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}
		#endregion
		/// <summary>
		/// Defines the sort orders.
		/// </summary>
		/// <param name="table">The table.</param>
		protected void DefineSortOrders(ITable table)
		{
			// Tables without sorting support contribute no sort orders.
			if (!table.SupportsSorting)
				return;
			ReadOnlyCollection<string> sortOrder = table.SortDescriptions;
			if (sortOrder != null)
			{
				AutoDefineDataItemEventArgs args;
				foreach (string tableSortOrder in sortOrder)
				{
					args = new AutoDefineDataItemEventArgs(table.TableName, tableSortOrder);
					this.OnAutoDefineTableSortOrder(args);

					if (!args.Suppress)
					{

						// Each description is split on '|' into expression, optional name and
						// optional direction. Example: "Name ASC|ByName" gives the expression
						// "Name ASC" and registers the sort as "ByName" with an empty direction.
						string[] sortOrderArray = tableSortOrder.Split('|');
						bool nameExists = (sortOrderArray.GetUpperBound(0) > 0);
						string expression = sortOrderArray[0];
						string expressionWithoutAscDesc = String.Empty;

						string displayname = sortOrderArray[0];

						// Dictionary entries are added only when no project is pending.
						if (string.IsNullOrEmpty(Core.FileNamePendingPrint))
						{
							//asc
							if (displayname.EndsWith(" ASC"))
							{
								// Removes " ASC" (4 characters), so "Name ASC" becomes "Name". The
								// display name plus " [+]" is registered for language 0 and then
								// for every other language in Dictionary.Identifiers.
								expressionWithoutAscDesc = expression.Remove(expression.Length - 4);

								expression = this.Dictionary.Identifiers.GetItemDisplayName(expressionWithoutAscDesc, true, 0) + " [+]";
								Core.LlLocAddDictionaryEntry(0, displayname, expression, LlDictionaryType.SortOrder);
								foreach (int language in this.Dictionary.Identifiers)
								{
									if (language == 0)
										continue;

									string displayname2 = this.Dictionary.Identifiers.GetItemDisplayName(expressionWithoutAscDesc, true, language);
									expression = displayname2 + " [+]";
									Core.LlLocAddDictionaryEntry(language, displayname, expression, LlDictionaryType.SortOrder);
								}
							}
							//desc
							else if (displayname.EndsWith(" DESC"))
							{
								// Same as the ascending case with " DESC" (5 characters) and a "
								// [-]" marker.
								expressionWithoutAscDesc = expression.Remove(expression.Length - 5);

								expression = this.Dictionary.Identifiers.GetItemDisplayName(expressionWithoutAscDesc, true, 0) + " [-]";
								Core.LlLocAddDictionaryEntry(0, displayname, expression, LlDictionaryType.SortOrder);
								foreach (int language in this.Dictionary.Identifiers)
								{
									if (language == 0)
										continue;

									string displayname2 = this.Dictionary.Identifiers.GetItemDisplayName(expressionWithoutAscDesc, true, language);
									expression = displayname2 + " [-]";
									Core.LlLocAddDictionaryEntry(language, displayname, expression, LlDictionaryType.SortOrder);
								}
							}
							//no asc/desc
							else if (nameExists)
							{
								// Without a direction suffix, the name gets the raw expression as
								// its text, for language 0 only.
								Core.LlLocAddDictionaryEntry(0, sortOrderArray[1], displayname, LlDictionaryType.SortOrder);
							}
						}

						// Direction is taken from the third part and is empty when that part is
						// missing.
						string direction = (sortOrderArray.Length > 2) ? sortOrderArray[2] : String.Empty;

						string theSortOrder = nameExists ? sortOrderArray[1] : sortOrderArray[0];
						Core.LlDbAddTableSortOrder(table.TableName, theSortOrder, direction);
					}
				}
			}
		}
	}
}
