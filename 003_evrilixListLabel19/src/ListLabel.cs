using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using evrilix.ListLabel19;
using evrilix.ListLabel19.DataProviders;
using evrilix.ListLabel19.DesignerExtensions;

namespace evrilix.ListLabel19
{
    public partial class ListLabel : Component, IDesignerFunctionEnumeration, IDesignerObjectEnumeration, IDisposable
    {
        internal void DefineData(IDataProvider dataSource, ITableRow row, int level)
        {
            // Entry point for a row with no prefix, starting at recursion level 0. That start
            // clears the visited relations held by Core.
            DefineData(dataSource, row, string.Empty, level, 0);
        }

        protected virtual void DefineRelationIfNotExisting(ITableRelation dr)
        {
            // Each relation name is handed to the engine at most once per data definition, however
            // many tables refer to it.
            if (!_passedRelations.Contains(dr.RelationName))
            {
                AutoDefineDataItemEventArgs e3 = new AutoDefineDataItemEventArgs(string.Empty,
                    dr.RelationName);

                OnAutoDefineTableRelation(e3);

                // A handler that suppresses the relation leaves its name unrecorded. The event
                // will fire again if the relation is reached a second time.
                if(!e3.Suppress)
                {
                    // Multi-column keys arrive tab-separated and each column needs its table name.
                    // With child table Orders and columns "A\tB", the result is
                    // "Orders.A\tOrders.B".
                    string child = dr.ChildTableName + "." + dr.ChildColumnName.Replace("\t", "\t" + dr.ChildTableName + ".");
                    string parent = dr.ParentTableName + "." + dr.ParentColumnName.Replace("\t", "\t" + dr.ParentTableName + ".");

                    Core.LlDbAddTableRelation(dr.ChildTableName, dr.ParentTableName, dr.RelationName, child, parent);
                    _passedRelations.Add(dr.RelationName);
                }
            }
        }

        protected virtual void DefineChildTables(IDataProvider dataSource, ITable table)
        {
            if (relationsOfCurrentProvider == null)
                return;

            foreach (ITableRelation ctr in relationsOfCurrentProvider)
            {
                if (ctr.ParentTableName == table.TableName && !_suppressedTables.Contains(ctr.ParentTableName) && !_suppressedTables.Contains(ctr.ChildTableName))
                {
                    // The child table is recorded before any recursion into it, so cyclic
                    // relations between tables end here instead of recursing without limit.
                    if (!_passedTables.Contains(ctr.ChildTableName))
                    {
                         // store table to avoid endless recursion
                        
                        _passedTables.Add(ctr.ChildTableName);

                        AutoDefineDataItemEventArgs e = new AutoDefineDataItemEventArgs(ctr.ChildTableName,
                            ctr.ChildTableName);

                        OnAutoDefineTable(e);

                        // A suppressed table is remembered so that relations pointing to it or
                        // from it are skipped later in the loop.
                        if(!e.Suppress)
                        {
                            // define child table

                            ITable childTable = dataSource.GetTable(ctr.ChildTableName);
                            LlTableOptions llTableOption = childTable.SupportsAdvancedSorting
                                ? LlTableOptions.SupportsAdvancedSorting
                                : LlTableOptions.Default;

                            Core.LlDbAddTable(ctr.ChildTableName, llTableOption);

                            if (childTable == null)
                                LLException.CheckReturn(-55);

                            // Only the first row is used for declaration. Its column values are
                            // not printed here.
                            using (IEnumerator<ITableRow> rows = childTable.Rows.GetEnumerator())
                            {
                                if (rows.MoveNext())
                                {
                                    DefineData(dataSource, rows.Current, 1);
                                }
                                else
                                {
                                    // no rows are available, so call it without data

                                    var ctrRow = childTable.SchemaRow;
                                    var ctrTableRowDisposable = ctrRow as IDisposable;

                                    DefineData(dataSource, ctrRow, 1);

                                    // The schema row is disposed right after its declaration, so
                                    // DefineData must not hold on to it.
                                    ctrTableRowDisposable?.Dispose();
                                }
                            }

                            // Sort orders are declared after the table's columns and before its
                            // own child tables.
                            DefineSortOrders(childTable);

                            // Recursion goes through the whole relation tree. Each table is added
                            // only once because of the passed tables check above.
                            DefineChildTables(dataSource, childTable);

                            // The relation is added after both of its tables have been registered
                            // with the engine.
                            DefineRelationIfNotExisting(ctr);
                        }
                        else
                        {
                            _suppressedTables.Add(ctr.ChildTableName);
                        }
                    }
                    else
                    {
                        // even if table is already in
                        //   we need to define the relation

                        DefineRelationIfNotExisting(ctr);
                    }
                }
            }
        }

        /// <summary>
        /// DefineData returns once recursionLevel minus level exceeds this value. With the default
        /// of 2, a master row (level -1) stops at recursionLevel 2, because 2 - (-1) = 3 &gt; 2.
        /// Child tables (level 1) go one step deeper and stop at recursionLevel 4.
        /// </summary>
        [DefaultValue(2)]
        [Browsable(false)]
        public int MaximumDataDefinitionRecursionDepth { get; set; }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has a typo. Please correct the usage to 'MaximumDataDefinitionRecursionDepth'.")]
        [DefaultValue(2)]
        public int MaximumDataDefinitionRecusionDepth
        {
            // This is an obsolete alias and only forwards to MaximumDataDefinitionRecursionDepth.
            // Both names share one stored value.
            get { return MaximumDataDefinitionRecursionDepth; }
            set { MaximumDataDefinitionRecursionDepth = value; }
        }

        /// <summary>
        /// Created because eventually the base data declaration must be repeated to preserve the row (ctr) context.
        /// </summary>
        protected void DefineData(IDataProvider dataSource, ITableRow row, string prefix, int level, int recursionLevel)
        {
            /* recusionLevel: recursion level
             * level: 0 regular parent-child definition
             *      : 1 child tables
             *      : -1 master
             */

            if (recursionLevel == 0)
                Core.VisitedRelations.Clear();

            // stop at level x to avoid endless loop in recursive (self-related) tables
            // default: level = 2

            if ((recursionLevel - level) > MaximumDataDefinitionRecursionDepth)
                return;

            // The table name is used as the prefix when none is given. Usage checks use it as a
            // wildcard, for example "Orders*".
            string ctrTable = row.TableName;

            // check if the rows is used in the report
            // at first try, do not use prefix:

            if (!string.IsNullOrEmpty(prefix) || Core.LlPrintIsFieldUsed(ctrTable + "*") ||
                Core.LlPrintIsVariableUsed(ctrTable + "*"))
            {
                // Level 0 declares the row as fields unless AutoMasterMode is AsVariables. Level 1
                // always declares fields. Level -1, the master table, always declares variables.
                if (level > 0 || (level == 0 && AutoMasterMode != LlAutoMasterMode.AsVariables))
                {
                    // Declare table as field

                    if (string.IsNullOrEmpty(prefix))
                        Fields.AddFromInterface(row, ctrTable, _autoDefineFieldHandler);
                    else
                        Fields.AddFromInterface(row, prefix, _autoDefineFieldHandler);

                }
                else if (level < 0 || (level == 0 && AutoMasterMode == LlAutoMasterMode.AsVariables))
                {
                    // Declare table as variable

                    if (string.IsNullOrEmpty(prefix))
                        Variables.AddFromInterface(row, ctrTable, _autoDefineVariableHandler);
                    else
                        Variables.AddFromInterface(row, prefix, _autoDefineVariableHandler);
                }

                // add parent tables as subvariable
                //   these are related parent tables and not the referenced columns

                if (row.SupportsGetParentRow)
                    if (relationsOfCurrentProvider != null)
                    {
                        foreach (ITableRelation dr in relationsOfCurrentProvider)
                        {
                            if (ctrTable == dr.ChildTableName)
                            {
                                string newPref;
                                string parentRelation = dr.ChildTableName + "." + dr.ChildColumnName.Replace('\t', '_') + "@" +
                                                        dr.ParentTableName + "." +
                                                        dr.ParentColumnName.Replace('\t', '_');

                                if (!Core.VisitedRelations.Contains(parentRelation))
                                {
                                    // A self-relation is followed only on the first step from the
                                    // starting row. Deeper self-references stop here, so a table
                                    // related to itself does not unroll once per recursion level.
                                    if (!(dr.ParentTableName == dr.ChildTableName && recursionLevel > level))
                                    {

                                        // The key is recorded before descending so the nested
                                        // DefineData call cannot follow the same relation back
                                        // into itself.
                                        Core.VisitedRelations.Add(parentRelation);

                                        if (string.IsNullOrEmpty(prefix))
                                        {
                                            // this is a first level dataset to add
                                            // level 1: team:User.ID@CurrentUser.ID:

                                            newPref = parentRelation + ":";
                                        }
                                        else
                                        {
                                            if (!prefix.EndsWith(":"))
                                                // this would mean we ran into the next dataset without putting a ":" at the end
                                                //   use the parent table name to enter the new dataset
                                                newPref = prefix + "." + dr.ChildColumnName + "@" + dr.ParentTableName +
                                                          "." + dr.ParentColumnName + ":";
                                            else
                                                // push entire column statement to identify prefixes in table.field statements
                                                newPref = prefix + dr.ChildTableName + "." +
                                                          dr.ChildColumnName.Replace('\t', '_') + "@" + dr.ParentTableName +
                                                          "." +
                                                          dr.ParentColumnName.Replace('\t', '_') + ":";
                                        }

                                        // The parent row is fetched and declared only when the
                                        // report references something under the new prefix. This
                                        // avoids one data-source call per unused relation.
                                        if (Core.LlPrintIsFieldUsed(newPref + "*") || Core.LlPrintIsVariableUsed(newPref + "*"))
                                        {
                                            // be sure field/data declaration has been checked against following fields/variables
                                            // avoids additional DB calls if data without business is declared
                                            // team:User takes team:User.ID@CurrentUser.ID
                                            // otherwise teams without user ID would be added to each business

                                            // about DR.ParentTableName:
                                            //   dataset name prefixes as already in formula language at
                                            //   this point on registering, the table name with "@DataSetName" must use the 
                                            //   column name (alias) that is assigned in the underlying query
                                            var recTableRow = row.GetParentRow(dr);

                                            // No we cannot work with NULL rows since it could mean, that only virtual fields are declared
                                            // So at least a proper copy of the column names must be available

                                            if(recTableRow == null)
                                                recTableRow = dataSource.GetTable(dr.ParentTableName).SchemaRow;

                                            // The level is kept and only recursionLevel grows. The
                                            // depth check at the top of this method uses the
                                            // difference between the two.
                                            DefineData(dataSource, recTableRow, newPref, level, recursionLevel + 1);
                                            // Rows obtained here are disposed after their
                                            // declaration is complete. The recursive call must
                                            // therefore not keep a reference to the row.
                                            if (recTableRow is IDisposable recTableDisposable)
                                                recTableDisposable.Dispose();

                                        }

                                        // The relation key is removed after the recursive call
                                        // returns. Cycle detection therefore covers only the
                                        // current descent path, and a sibling branch may follow
                                        // the same relation again with its own prefix.
                                        Core.VisitedRelations.Remove(parentRelation);

                                    }
                                }

                            }
                        }
                    }
            }

        }

        protected void InitPrintingFromRelationalDataSource(IDataProvider dataSource, string projectFile, bool showFileSelect, LlPrintMode printMode, string dialogTitle, string tempPath, LlProject projectType)
        {
            // When exporting to the preview target, the export path becomes the temp path, so the
            // preview file ends up where the export options point.
            if (ExportOptions.Contains(LlExportOption.ExportPath) && printMode == LlPrintMode.Export &&
                ExportOptions[LlExportOption.ExportTarget] == "PRV")
                tempPath = ExportOptions[LlExportOption.ExportPath];

            if (tempPath != null)
                Core.LlPreviewSetTempPath(tempPath);

            if (printMode == LlPrintMode.PreviewControl)
            {
                // DisplayControl is required to force incremental preview to avoid calling reTrigger document always
                if (PreviewControl == null)
                    IncrementalPreview = false;
                else
                {
                    // Any earlier document in the control is disposed before a new print run
                    // produces a replacement.
                    if (PreviewControl is PrintPreviewControl)
                    {
                        PrintPreviewControl previewControl = (PrintPreviewControl)PreviewControl;
                        if (previewControl.Document != null)
                            previewControl.Document.Dispose();
                    }
                }
            }

            if (!(Core.Options is ExportPrintJobOptions))
            {
                if (IsRunningInWebApp())
                {
                    // Without a user interface, printing in a web application needs a destination
                    // from ExportOptions, or from the handler checked alongside it.
                    if (ExportOptions.Count == 0 &&
                        _definePrintOptionsHandler == null)
                         throw new LL_NoDestination_Exception("No destination error - make sure to add \"Export.File\", \"Export.Target\" and \"Export.Path\" to the ExportOptions enumeration!");
                }
            } 

            // A project file without an extension gets the one for its project type, so "Invoice"
            // becomes "Invoice." followed by the list, label or card project extension. Any other
            // project type throws.
            if (string.IsNullOrEmpty(Path.GetExtension(projectFile)))
                // enforce project file extension and template projects
                switch (projectType)
                {
                    case LlProject.List:
                        projectFile = $"{projectFile}.{FileExtensions.GetFileExtension(LlProject.List, LlFileType.Project)}";
                        break;
                    case LlProject.Label:
                        projectFile = $"{projectFile}.{FileExtensions.GetFileExtension(LlProject.Label, LlFileType.Project)}";
                        break;
                    case LlProject.Card:
                        projectFile = $"{projectFile}.{FileExtensions.GetFileExtension(LlProject.Card, LlFileType.Project)}";
                        break;
                    default:
                        throw new LL_No_Project_Exception($"Unknown project type to get extension ({projectType.ToString()})!");
                }

            string workingFile = projectFile;

            // explicit query of filename in file select dialog
            if (showFileSelect)
                if (!IsRunningInWebApp())
                {
                    // displays file selection dialog where you can choose your layout

                    // in this configuration, the open file dialog will return lstFile with the chosen file name.
                    Core.LlSelectFileDlgTitleEx(Core.GetActiveWindow(), dialogTitle, projectType, ref workingFile);

                    // fire event

                    if (_saveFilenameHandler != null)
                        OnSaveFilename(new SaveFilenameEventArgs(workingFile, false));
                }

            // by sending 'true', you define the lstFile-variable in LlDefineLayout

            Core.FileNamePendingPrint = workingFile;
            // A web application cannot show the file dialog, so an empty file name cannot be
            // resolved and is rejected.
            if (IsRunningInWebApp())
            {
                if (string.IsNullOrEmpty(workingFile))
                    throw new LL_CfgNotFound_Exception("Make sure to set the AutoProjectFile property to the project of your choice!");
            }

            // Relations and tables are stored for DefineData and DefineChildTables. This must
            // happen before any data is declared.
            relationsOfCurrentProvider = dataSource.Relations;
            tablesOfCurrentProvider = dataSource.Tables;
        }

        //  still keep recordset overload
        protected virtual void PrintLabelFromRelationalDataSource(IDataProvider dataSource, string projectFile, bool showFileSelect, LlPrintMode printMode, LlBoxType boxType, IntPtr windowHandle, string dialogTitle, bool showPrintOptions, string tempPath, LlProject projectType)
        {
            // check data source first
            if (dataSource.Tables.Count <= 0)
                throw new LL_NoData_Exception(
                    "The given DataProvider contains no data. At least one table is necessary.");

            // Options set on Core override the arguments that were passed in.
            if (Core.Options!=null)
            {
                projectFile = Core.Options.ProjectFile;
                showFileSelect = Core.Options.ShowFileSelect;
                showPrintOptions = Core.Options.ShowPrintOptions;
                printMode = Core.Options.Destination;
                boxType = Core.Options.BoxType;
            }

            if (printMode == LlPrintMode.PreviewControl)
            {
                // The control's old file name is cleared so it does not show the previous result
                // while the new print is running.
                if (PreviewControl is ListLabelPreviewControl)
                    if (!string.IsNullOrEmpty(((ListLabelPreviewControl)PreviewControl).FileName))
                        ((ListLabelPreviewControl)PreviewControl).FileName = string.Empty;
            }

            // cache these variables as printing from cards overrides them
            bool blnShowPreview = printMode == LlPrintMode.Preview;
            // IncrementalPreview may be changed during the run. It is restored from this value
            // after a preview control update.
            bool blnUseReload = IncrementalPreview;

            int rowCount = 0;
            InitPrintingFromRelationalDataSource(dataSource, projectFile, showFileSelect, printMode, dialogTitle, tempPath, projectType);
            // The file chosen in the file dialog replaces the argument for the rest of this
            // method.
            projectFile = Core.FileNamePendingPrint;

            // Without a DataMember, the provider's first table is the one that is printed.
            ITable childTable = string.IsNullOrEmpty(DataMember)
                ? tablesOfCurrentProvider[0]
                : dataSource.GetTable(DataMember);

            if (childTable == null)
                throw new LL_BadDatabaseStructure_Exception(
                    "DataMember table not found in datasource or no table exists at all.");

            // Report parameters and the previous data structure are reset before this table is
            // added to the engine.
            InitReportParameterPrinting();
            CleanUpDataStructure();

            // This table is registered with the engine before its fields are declared from the
            // first row.
            var llTableOption = (childTable.SupportsAdvancedSorting) ? LlTableOptions.SupportsAdvancedSorting : LlTableOptions.Default;
            Core.LlDbAddTable(childTable.TableName, llTableOption);
            DefineSortOrders(childTable);

            var tableBoxType = boxType;

            // No progress box is shown in web applications.
            if (IsRunningInWebApp())
                tableBoxType = LlBoxType.None;

            
            // Show original master data details, first data row or empty master fields

            using (IEnumerator<ITableRow> rows = childTable.Rows.GetEnumerator())
            {
                // The first row declares the master variables. An empty table falls back to its
                // schema row. A provider that does not implement a schema row then leaves nothing
                // to declare, so the run fails with a no-data error.
                if (rows != null && rows.MoveNext())
                {
                    DefineData(dataSource, rows.Current, -1);
                }
                else
                {
                    // no rows are available, so call it without data

                    try
                    {
                        var ctrRow = childTable.SchemaRow;
                        var schemaDisposable = ctrRow as IDisposable;

                        DefineData(dataSource, ctrRow, -1);

                        schemaDisposable?.Dispose();
                    }
                    catch (NotImplementedException ex)
                    {
                        throw new LL_NoData_Exception("No data found and SchemaRow not supported by DataSource", ex);
                    }
                }
            }

            // The argument true marks the definition pass, as opposed to the print pass that
            // follows.
            OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(true));

            // Printing starts with the final project file name stored by
            // InitPrintingFromRelationalDataSource.
            Core.LlPrintWithBoxStart(projectType, Core.FileNamePendingPrint, printMode, tableBoxType, Core.GetActiveWindow(), dialogTitle);

            // fire event

            OnDefinePrintOptions(EventArgs.Empty);
            if (printMode == LlPrintMode.Export || printMode == LlPrintMode.Preview ||
                printMode == LlPrintMode.PreviewControl)
                SetExportOptions(printMode);

            // Query the preview file, in case the destination was not preview, the file here will be ""

            string prevFile = Core.LlGetOptionString(LlOptionString.PreviewFileName);
            // Copies are read before the options dialog and read again if the dialog is shown.
            int copies = Core.LlPrintGetOption(LlPrintOption.Copies);

            string exportFormat = null;
            bool suppressDialog = false;

            // make sure, we are not redirect from a preview dialog due user setting
            if (Core.Options is DesignerPrintJobOptions)
            {
                // empty string if options not set in given LLProject class instance

                exportFormat = ((DesignerPrintJobOptions)Core.Options).FixedExportFormat;
                // The designer's options can fix the export format and skip the print options
                // dialog.
                suppressDialog = ((DesignerPrintJobOptions)Core.Options).SuppressDialog;
            }

            if (!string.IsNullOrEmpty(exportFormat))
                Core.LlPrintSetOptionString(LlPrintOptionString.Export, exportFormat);

            //
            // displays print option dialog, where you have to set the different print options for printing
            if (!suppressDialog)
                if (showPrintOptions)
                    if (!IsRunningInWebApp())
                    {
                        Core.LlPrintOptionsDialog(Core.GetActiveWindow(), dialogTitle);
                        //
                        // query from print options dialog preview has been pressed
                        // retrieve the number of copies as well
                        copies = Core.LlPrintGetOption(LlPrintOption.Copies);

                        // The preview flag follows the destination chosen in the dialog, except in
                        // preview-control mode, which keeps its own destination.
                        if (printMode != LlPrintMode.PreviewControl)
                            blnShowPreview = Core.LlPrintGetOption(LlPrintOption.Dialog_Destination) == 2;
                    }

            // Copies are produced either by this loop or by the engine, never by both. With
            // hardware copies the loop runs once. Otherwise the engine is set to one copy and the
            // loop repeats each record.
            if (!UseHardwareCopiesForLabels)
            {
                Core.LlPrintSetOption(LlPrintOption.Copies, 1);
            }
            else
            {
                copies = 1;
            }

            string printerName = string.Empty;
            string printerPort = string.Empty;

            // Get current printer and port
            Core.LlPrintGetPrinterInfo(ref printerName, ref printerPort);

            //
            // displays a small window while printing
            string progressBoxText;

            if (string.IsNullOrEmpty(dialogTitle))
                progressBoxText = printerName;
            else
                progressBoxText = dialogTitle;

            // Without a row count, the box shows the text with 0 percent once and is never updated
            // afterwards.
            if (!childTable.SupportsCount)
                Core.LlPrintSetBoxText(progressBoxText, 0);
            else
                rowCount = childTable.Count;

            //
            // repeat printing while printing is not finished or Esc has been pressed

            OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));

            // apply column based sorting foreach cached dataset, will be reset on call

            string sqlOrderStatement = Core.LlPrintDbGetCurrentTableSortOrder();

            // A sort order chosen in the report is applied to the data before the rows are
            // enumerated.
            if (!string.IsNullOrEmpty(sqlOrderStatement))
                childTable.ApplySort(sqlOrderStatement);

            int rowIndex = 0;
            int lastPercentValue = -1;

            foreach (ITableRow childRow in childTable.Rows)
            {
                ITableRow currentRow = childRow;
                DefineData(dataSource, currentRow, -1);

                if (childTable.SupportsCount)
                {
                    // Percent is based on rows already printed, so row index 5 of 20 shows 25.
                    // Values never reach 100 inside the loop.
                    int percentValue = Convert.ToInt32(rowIndex / (double)rowCount * 100);

                    if (_notifyProgressHandler != null)
                    {
                        // e.Value is returned by reference and cuold be replaced by the customer

                        var progressArgs = new NotifyProgressEventArgs(ref progressBoxText, percentValue);
                        OnNotifyProgress(progressArgs);
                    }

                    // The progress box is updated only when the rounded percentage changes.
                    if (percentValue != lastPercentValue)
                    {
                        Core.LlPrintSetBoxText(progressBoxText, percentValue);
                        lastPercentValue = percentValue;
                    }
                }

                // mandatory, user has the chance to select a table section to print for the given table

                OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));

                try
                {
                    // Copies stop early once the page index passes the last page to print.
                    for (int i = 0;
                         i < copies &&
                         Core.LlPrintGetOption(LlPrintOption.PageIndex) <=
                         Core.LlPrintGetOption(LlPrintOption.LastPage);
                         i++)
                    {
                        // LlPrint keeps returning false until the record has been printed. Each
                        // retry fires the new-page event first so page variables can be declared
                        // again.
                        while (!Core.LlPrint())
                        {
                            OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
                        }
                    }
                }
                catch (LL_CannotCreateTempFile_Exception)
                {
                    // This rethrow only replaces the message with a hint about export path rights.
                    // The original exception is not kept.
                    throw new LL_CannotCreateTempFile_Exception(
                            "No sufficient rights to create a file. When printing to export, make sure you have assigned sufficient rights to Export.Path and Export.File");
                }

                // note, that the selection dialog is user-less in web applications

                if (Core.LlPrintGetOption(LlPrintOption.PageIndex) > Core.LlPrintGetOption(LlPrintOption.LastPage))
                {
                    // In preview-control mode the job is aborted quietly after the last page. This
                    // lets the preview control's thread carry on.
                    if (Core != null && AutoDestination == LlPrintMode.PreviewControl)
                    {
                        // abort silent, UI preview control thread will continue
                        Core.LlPrintAbort();
                    }

                    // exit the row loop when the last page is marked to print
                    break;
                }

                // The row index only counts rows that were printed completely, and it drives the
                // next percentage.
                rowIndex++;
            }
            

            // A final 100 percent is reported after the loop, because the loop itself never
            // reaches 100.
            if (_notifyProgressHandler != null)
            {
                // e.Value is returned by reference and cuold be replaced by the customer

                var progressArgs = new NotifyProgressEventArgs(ref progressBoxText, 100);

                OnNotifyProgress(progressArgs);
            }

            //
            // finish printing process
            // For temporary files, the return value of LlPrintGetOption(PrintOption.LL_PRINTOPTION_PREVIEWFILENAME)
            // contains the file name of the current print process. We save this file name first to check later
            // if it was a temporary file.

            // end rendering process
            Core.LlPrintEnd(0);

            // ensure global access to the name of the report
            if (string.IsNullOrEmpty(prevFile))
                prevFile = Path.ChangeExtension(projectFile, ".ll");

            // append given temp path to be independent of user documents folder

            if (!string.IsNullOrEmpty(tempPath))
            {
                // rebuild reference to the shared folder
                string prevFileName = Path.GetFileName(prevFile);
                // Only the file name is kept. Its folder is replaced by the given temp path.
                prevFile = Path.Combine(tempPath, prevFileName);
            }

            //
            // Preview the project file bound to the data source
            //
            if (blnShowPreview)
            {
                Core.LlPreviewDisplay(prevFile, tempPath, Core.GetActiveWindow());
                // Preview files are deleted right after the preview has been displayed.
                Core.LlPreviewDeleteFiles(prevFile, tempPath);
            }

            // update preview
            if (printMode == LlPrintMode.PreviewControl && !IncrementalPreview)
            {
                // IncrementalPreview is restored to the value cached before printing.
                IncrementalPreview = blnUseReload;

                if (PreviewControl != null)
                {
                    if (PreviewControl is PrintPreviewControl)
                    {
                        PrintPreviewControl docControl = (PrintPreviewControl)PreviewControl;
                        // A new document is built from the preview file, matching the kind of
                        // control that is set.
                        docControl.Document = new ListLabelDocument(new PreviewFile(prevFile, true));
                    }

                    if (PreviewControl is PrintPreviewDialog)
                    {
                        PrintPreviewDialog docControl = (PrintPreviewDialog)PreviewControl;
                        docControl.Document = new ListLabelDocument(new PreviewFile(prevFile, true));
                    }

                    if (PreviewControl is ListLabelDocument)
                    {
                        ListLabelDocument docControl = (ListLabelDocument)PreviewControl;
                        docControl.PreviewFile = new PreviewFile(prevFile, true);
                    }

                    if (PreviewControl is ListLabelPreviewControl)
                    {
                        ListLabelPreviewControl docControl = (ListLabelPreviewControl)PreviewControl;
                        docControl.FileName = prevFile;
                    }
                }
            }
        }

        protected virtual void DesignLabelFromRelationalDataSource(IDataProvider dataSource, string designerTitle,
                    LlProject projectType,
                    string projectFile, bool showFileSelect)
        {
            if (dataSource.Tables.Count <= 0)
                throw new LL_NoData_Exception(
                    "The given DataProvider contains no data. At least one table is necessary.");

            relationsOfCurrentProvider = dataSource.Relations;
            tablesOfCurrentProvider = dataSource.Tables;

            if (IsRunningInWebApp())
                throw new LL_NoWebDesigner_Exception("The Designer is not available in web applications. Make sure to deploy predefined projects or a Winforms application for design.");

            // fires AutoDefineField, AutoDefineVariable, AutoDefineNewLine and AutoDefineNewPage events if a project is edited

            string explicitProject = projectFile;

            // note: file type-construct will enforce correct extension in explicit file dialogs

            if (showFileSelect)
                Core.LlSelectFileDlgTitleEx(Core.GetActiveWindow(), designerTitle, projectType, ref explicitProject);

            // fire event

            if (_saveFilenameHandler != null)
                OnSaveFilename(new SaveFilenameEventArgs(explicitProject, false));

            ITable childTable = string.IsNullOrEmpty(DataMember)
                ? tablesOfCurrentProvider[0]
                : dataSource.GetTable(DataMember);

            if (childTable == null)
                throw new LL_BadDatabaseStructure_Exception(
                    "DataMember table not found in datasource or no table exists at all.");

            InitReportParameterPrinting();
            CleanUpDataStructure();

            var llTableOption = (childTable.SupportsAdvancedSorting) ? LlTableOptions.SupportsAdvancedSorting : LlTableOptions.Default;
            Core.LlDbAddTable(childTable.TableName, llTableOption);
            DefineSortOrders(childTable);

            // Show original master data details, first data row or empty master fields

            using (IEnumerator<ITableRow> rows = childTable.Rows.GetEnumerator())
            {
                if (rows != null && rows.MoveNext())
                {
                    DefineData(dataSource, rows.Current, -1);
                }
                else
                {
                    // no rows are available, so call it without data

                    try
                    {
                        var ctrRow = childTable.SchemaRow;

                        var tableRowDisposable = ctrRow as IDisposable;

                        DefineData(dataSource, ctrRow, -1);

                        tableRowDisposable?.Dispose();
                    }
                    catch (NotImplementedException ex)
                    {
                        throw new LL_NoData_Exception("No data found and SchemaRow not supported by DataSource", ex);
                    }
                }
            }

            OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(true));

            // The Listboxes flag is stripped before the project type is handed to the designer.
            projectType &= ~LlProject.Listboxes;

            // replace preview control draw in case of PIA embedding is used
            object origPreviewControl = null;
            // While the designer is open, its own preview stands in for PreviewControl, and
            // designer print jobs are routed to the automatic handler.
            if (AutoDesignerPreview)
            {
                origPreviewControl = PreviewControl;
                PreviewControl = "LLDesignerPreview";
                Core.LlSetOption(LlOption.DesignerPreviewParameter, 1);
                Core.LlSetOption(LlOption.DesignerExportParameter, 1);
                Core.LlSetOption(LlOption.DesignerPrintSingleThreaded, 1);
                DesignerPrintJob+=AutoDesignerPrintJobHandler;
            }

            try
            {
                Core.LlDefineLayout(Core.GetActiveWindow(), designerTitle, projectType, explicitProject);
            }
            finally
            {
                // The original control and handler are restored only when no inplace designer is
                // running. An inplace designer keeps using them after LlDefineLayout returns.
                if (AutoDesignerPreview && InplaceDesignerHandle == IntPtr.Zero)
                {
                    PreviewControl = origPreviewControl;
                    DesignerPrintJob -= AutoDesignerPrintJobHandler;
                }
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool UseTableSchemaForDesignMode { get; set; }

        internal LlCallbackHandler GetCallback()
        {
            return _callbackHandler;
        }

        internal int OpenDesigners { get; set; }

        /// <summary>
        /// True while a Designer opened by this component is running.
        /// </summary>
        [Browsable(false)]
        public bool IsDesigning
        {
            get { return OpenDesigners > 0; }
        }

        protected Dictionary<int, LlCore> CorePerThread
        {
            get { return _corePerThread; }
        }

        #region Events

        // defining events

        /// <summary>
        /// This event will be called when a field is declared in the databound mode. The parameters are supplied By Reference so that they could be modified.
        /// </summary>
        [LlCategory("Data"), Description("This event will be called when a field is declared in the databound mode. The parameters are supplied By Reference so that they could be modified.")]
        public event AutoDefineElementHandler AutoDefineField
        {
            add
            {
                AutoDefineElementHandler fieldAutodefine;
                AutoDefineElementHandler tempAutodefine = _autoDefineFieldHandler;

                // This is a lock-free add. If another thread changed the delegate between the read
                // and the swap, CompareExchange returns the new value and the loop retries on it.
                do
                {
                    fieldAutodefine = tempAutodefine;
                    AutoDefineElementHandler combined = fieldAutodefine + value;
                    tempAutodefine = System.Threading.Interlocked.CompareExchange(ref _autoDefineFieldHandler, combined, fieldAutodefine);
                } while ((object)tempAutodefine != (object)fieldAutodefine);

            }
            remove
            {
                AutoDefineElementHandler fieldAutodefine;
                AutoDefineElementHandler tempAutodefine = _autoDefineFieldHandler;

                // This is a lock-free remove that retries in the same way whenever the stored
                // delegate changed concurrently.
                do
                {
                    fieldAutodefine = tempAutodefine;
                    AutoDefineElementHandler reduced = fieldAutodefine - value;
                    tempAutodefine = System.Threading.Interlocked.CompareExchange(ref _autoDefineFieldHandler, reduced, fieldAutodefine);
                } while ((object)tempAutodefine != (object)fieldAutodefine);

            }
        }

        /// <summary>
        /// This event will be called when a variable is declared in the databound mode. The parameters are supplied By Reference so that they could be modified.
        /// </summary>
        [LlCategory("Data"), Description("This event will be called when a variable is declared in the databound mode. The parameters are supplied By Reference so that they could be modified.")]
        public event AutoDefineElementHandler AutoDefineVariable
        {
            add
            {
                AutoDefineElementHandler variableAutodefine;
                AutoDefineElementHandler tempAutodefine = _autoDefineVariableHandler;

                do
                {
                    variableAutodefine = tempAutodefine;
                    AutoDefineElementHandler combined = variableAutodefine + value;
                    tempAutodefine = System.Threading.Interlocked.CompareExchange(ref _autoDefineVariableHandler, combined, variableAutodefine);
                } while ((object)tempAutodefine != (object)variableAutodefine);
            }
            remove
            {
                AutoDefineElementHandler variableAutodefine;
                AutoDefineElementHandler tempAutodefine = _autoDefineVariableHandler;

                do
                {
                    variableAutodefine = tempAutodefine;
                    AutoDefineElementHandler reduced = variableAutodefine - value;
                    tempAutodefine = System.Threading.Interlocked.CompareExchange(ref _autoDefineVariableHandler, reduced, variableAutodefine);
                } while ((object)tempAutodefine != (object)variableAutodefine);

            }
        }

        /// <summary>
        /// Will be called when a new table line is about to begin in the databound mode. Useful to define additional fields that could even be virtual (not from the database).
        /// </summary>
        [LlCategory("Data"), Description("Will be called when a new table line is about to begin in the databound mode. Useful to define additional fields that could even be virtual (not from the database).")]
        public event AutoDefineNewLineHandler AutoDefineNewLine
        {
            add
            {
                AutoDefineNewLineHandler newLineAutoDefine;
                AutoDefineNewLineHandler tempAutodefine = _autoDefineNewLineHandler;

                do
                {
                    newLineAutoDefine = tempAutodefine;
                    AutoDefineNewLineHandler combined = newLineAutoDefine + value;
                    tempAutodefine = System.Threading.Interlocked.CompareExchange(ref _autoDefineNewLineHandler, combined, newLineAutoDefine);
                } while ((object)tempAutodefine != (object)newLineAutoDefine);

            }
            remove
            {
                AutoDefineNewLineHandler newLineAutoDefine;
                AutoDefineNewLineHandler tempAutodefine = _autoDefineNewLineHandler;

                do
                {
                    newLineAutoDefine = tempAutodefine;
                    AutoDefineNewLineHandler reduced = newLineAutoDefine - value;
                    tempAutodefine = System.Threading.Interlocked.CompareExchange(ref _autoDefineNewLineHandler, reduced, newLineAutoDefine);
                } while ((object)tempAutodefine != (object)newLineAutoDefine);

            }
        }

        /// <summary>
        /// Will be called when a new page is about to begin in the databound mode. Useful to define additional variables that could even be virtual (not from the database).
        /// </summary>
        [LlCategory("Data"), Description("Will be called when a new page is about to begin in the databound mode. Useful to define additional variables that could even be virtual (not from the database).")]
        public event AutoDefineNewPageHandler AutoDefineNewPage
        {
            add
            {
                AutoDefineNewPageHandler newPageAutodefine;
                AutoDefineNewPageHandler tempAutodefine = _autoDefineNewPageHandler;

                do
                {
                    newPageAutodefine = tempAutodefine;
                    AutoDefineNewPageHandler combined = newPageAutodefine + value;
                    tempAutodefine = System.Threading.Interlocked.CompareExchange(ref _autoDefineNewPageHandler, combined, newPageAutodefine);
                } while ((object)tempAutodefine != (object)newPageAutodefine);

            }
            remove
            {
                AutoDefineNewPageHandler newPageAutodefine;
                AutoDefineNewPageHandler tempAutodefine = _autoDefineNewPageHandler;

                do
                {
                    newPageAutodefine = tempAutodefine;
                    AutoDefineNewPageHandler reduced = newPageAutodefine - value;
                    tempAutodefine = System.Threading.Interlocked.CompareExchange(ref _autoDefineNewPageHandler, reduced, newPageAutodefine);
                } while ((object)tempAutodefine != (object)newPageAutodefine);
            }
        }

        /// <summary>
        /// Will be called when a sort order is declared in the databound mode. Useful to suppress the table.
        /// </summary>
        [LlCategory("Data"), Description("Will be called when a sort order is declared in the databound mode. Useful to suppress the table.")]
        public event AutoDefineDataItemHandler AutoDefineTable
        {
            add
            {
                AutoDefineDataItemHandler autodefineTabeAuto;
                AutoDefineDataItemHandler autodefinetable = _autoDefineTableHandler;

                do
                {
                    autodefineTabeAuto = autodefinetable;
                    AutoDefineDataItemHandler combined = autodefineTabeAuto + value;
                    autodefinetable = System.Threading.Interlocked.CompareExchange(ref _autoDefineTableHandler, combined, autodefineTabeAuto);
                } while ((object)autodefinetable != (object)autodefineTabeAuto);

            }
            remove
            {
                AutoDefineDataItemHandler autodefineTabeAuto;
                AutoDefineDataItemHandler autodefinetable = _autoDefineTableHandler;

                do
                {
                    autodefineTabeAuto = autodefinetable;
                    AutoDefineDataItemHandler reduced = autodefineTabeAuto - value;
                    autodefinetable = System.Threading.Interlocked.CompareExchange(ref _autoDefineTableHandler, reduced, autodefineTabeAuto);
                } while ((object)autodefinetable != (object)autodefineTabeAuto);
            }
        }

        /// <summary>
        /// Will be called when a sort order is declared in the databound mode. Useful to suppress the sort order.
        /// </summary>
        [LlCategory("Data"), Description("Will be called when a sort order is declared in the databound mode. Useful to suppress the sort order.")]
        public event AutoDefineDataItemHandler AutoDefineTableSortOrder
        {
            add
            {
                AutoDefineDataItemHandler sortOrderAutoDefine;
                AutoDefineDataItemHandler table = _autoDefineTableSortOrderHandler;

                do
                {
                    sortOrderAutoDefine = table;
                    AutoDefineDataItemHandler combined = sortOrderAutoDefine + value;
                    table = System.Threading.Interlocked.CompareExchange(ref _autoDefineTableSortOrderHandler, combined, sortOrderAutoDefine);
                } while ((object)table != (object)sortOrderAutoDefine);

            }
            remove
            {
                AutoDefineDataItemHandler sortOrderAutoDefine;
                AutoDefineDataItemHandler table = _autoDefineTableSortOrderHandler;

                do
                {
                    sortOrderAutoDefine = table;
                    AutoDefineDataItemHandler reduced = sortOrderAutoDefine - value;
                    table = System.Threading.Interlocked.CompareExchange(ref _autoDefineTableSortOrderHandler, reduced, sortOrderAutoDefine);
                } while ((object)table != (object)sortOrderAutoDefine);

            }
        }

        /// <summary>
        /// Will be called when a data relation is declared in the databound mode. Useful to suppress the relation.
        /// </summary>
        [LlCategory("Data"), Description("Will be called when a data relation is declared in the databound mode. Useful to suppress the relation.")]
        public event AutoDefineDataItemHandler AutoDefineTableRelation
        {
            add
            {
                AutoDefineDataItemHandler tableRelationAutodefine;
                AutoDefineDataItemHandler tempAutodefine = _autoDefineTableRelationHandler;

                do
                {
                    tableRelationAutodefine = tempAutodefine;
                    AutoDefineDataItemHandler combined = tableRelationAutodefine + value;
                    tempAutodefine = System.Threading.Interlocked.CompareExchange(ref _autoDefineTableRelationHandler, combined, tableRelationAutodefine);
                } while ((object)tempAutodefine != (object)tableRelationAutodefine);

            }
            remove
            {
                AutoDefineDataItemHandler tableRelationAutodefine;
                AutoDefineDataItemHandler tempAutodefine = _autoDefineTableRelationHandler;

                do
                {
                    tableRelationAutodefine = tempAutodefine;
                    AutoDefineDataItemHandler reduced = tableRelationAutodefine - value;
                    tempAutodefine = System.Threading.Interlocked.CompareExchange(ref _autoDefineTableRelationHandler, reduced, tableRelationAutodefine);
                } while ((object)tempAutodefine != (object)tableRelationAutodefine);

            }
        }

        #endregion
    }
}
