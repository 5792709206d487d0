using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using evrilix.ListLabel19;
using evrilix.ListLabel19.DesignerExtensions;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// The main component used for printing, designing and exporting.
    /// </summary>
    public partial class ListLabel : Component, IDesignerFunctionEnumeration, IDesignerObjectEnumeration
    {
        /// <summary>
        /// Export the current report  to a file.
        /// </summary>
        /// <param name="exportConfiguration"></param>
        public void Export(ExportConfiguration exportConfiguration)
        {
            try
            {
                if (exportConfiguration == null)
                {
                    throw new ArgumentNullException("exportConfiguration");
                }

                // A missing path is replaced by a temporary file named after the export target's
                // extension.
                if (exportConfiguration.Path == null)
                {
                    exportConfiguration.Path = LlCore.LlGetTempFileName("export", evrilix.ListLabel19.ExportEnumHelper.GetExtensionFromExportTarget(exportConfiguration.ExportTarget), 0);
                }

                // Excel targets need the matching extension on the path, so a path given for
                // another format is changed to it.
                if (exportConfiguration.ExportTarget == LlExportTarget.Xls || exportConfiguration.ExportTarget == LlExportTarget.Xlsx)
                {
                    exportConfiguration.Path = Path.ChangeExtension(exportConfiguration.Path, evrilix.ListLabel19.ExportEnumHelper.GetExtensionFromExportTarget(exportConfiguration.ExportTarget));
                }
                ExportPrintJobOptions po = new ExportPrintJobOptions();
                po.BoxType = exportConfiguration.BoxType;
                po.Destination = LlPrintMode.Export;
                po.ExportConfiguration = exportConfiguration;
                po.ProjectFile = exportConfiguration.ProjectFile;
                po.ShowFileSelect = false;
                po.ShowPrintOptions = false;
                // These options mark the job as an export. The print overloads check for
                // ExportPrintJobOptions to skip dialogs and the destination check, and the options
                // are cleared after the print succeeds.
                Core.Options = po;

                // export objects always use the dll and report types of the export configuration
                LlProject exportReportType = exportConfiguration.ProjectType != LlProject.Unknown ? exportConfiguration.ProjectType : AutoProjectType;

                if (exportConfiguration.ProjectFileStream != null)
                {
                    Print(exportReportType, exportConfiguration.ProjectFileStream, exportConfiguration.PrinterSettingsStream);
                }
                else
                {
                    Print(exportReportType);
                }
                if (exportConfiguration.ExportStream != null)
                {
                    // The export is written to a file first. When a stream is requested, the file
                    // is copied into it and deleted in finally.
                    StreamSerializationHelper.FileToStream(exportConfiguration.Path, exportConfiguration.ExportStream, true);
                }
                Core.Options = null;
            }
            finally
            {
                // The temporary export file is removed even when printing throws an exception, but
                // only when a stream was the target.
                if (exportConfiguration != null && exportConfiguration.ExportStream != null && File.Exists(exportConfiguration.Path))
                {
                    File.Delete(exportConfiguration.Path);
                }
            }
        }

        /// <summary>
        /// Start a print job
        /// </summary>
        /// <param name="printerName">Printer name</param>
        public void Print(string printerName)
        {
            Core.FixedPrinterName = printerName;
            Print();
        }

        /// <summary>
        /// Start a print job
        /// </summary>
        /// <param name="printerName">Printer name</param>
        /// <param name="projectType">Project type</param>
        public void Print(string printerName, LlProject projectType)
        {
            Core.FixedPrinterName = printerName;
            Print(projectType);
        }

        /// <summary>
        /// Start a print job
        /// </summary>
        /// <param name="printerName">Printer name</param>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project file name.</param>
        public void Print(string printerName, LlProject projectType, string projectFile)
        {
            Core.FixedPrinterName = printerName;
            Print(projectType, projectFile);
        }

        /// <summary>
        /// Start a print job
        /// </summary>
        public void Print()
        {
            // With a data source, the bound project type is used. Otherwise the job defaults to a
            // list.
            if (DataSource != null)
            {
                Print(AutoProjectType);
            }
            else
            {
                Print(LlProject.List);
            }
        }

        /// <summary>
        /// Start a print job
        /// </summary>
        /// <param name="projectType">Project type</param>
        public void Print(LlProject projectType)
        {
            if (DataSource != null)
            {
                Print(projectType, AutoProjectFile, AutoShowSelectFile);
            }
            else
            {
                // Without a data source, the file dialog is shown with no preset project.
                Print(projectType, string.Empty, true);
            }
        }

        /// <summary>
        /// Start a print job
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFileStream">Project file stream</param>
        public void Print(LlProject projectType, Stream projectFileStream)
        {
            Print(projectType, projectFileStream, null);
        }

        /// <summary>
        /// Start a print job
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectStream">Project file stream</param>
        /// <param name="printerSettingsStream">Printer settings stream</param>
        public void Print(LlProject projectType, Stream projectStream, Stream printerSettingsStream)
        {
            if (projectStream == null)
            {
                throw new ArgumentNullException("projectStream");
            }
            string projectFile = "";
            string printerSettingsFile = "";

            // The core reads projects only from disk, so the stream is copied to a temporary file.
            // The printer-settings file gets the same base name, so the core finds it next to the
            // project.
            projectFile = StreamSerializationHelper.StreamToFile(projectStream, "llstream", FileExtensions.GetFileExtension(projectType, LlFileType.Project), true);
            if (printerSettingsStream != null)
            {
                printerSettingsFile = StreamSerializationHelper.StreamToFile(printerSettingsStream,
                                                                            projectFile,
                                                                            FileExtensions.GetFileExtension(projectType, LlFileType.PrinterSettings),
                                                                            false);
            }
            try
            {
                // An export job must point at the temporary copy and not at the original
                // configured file.
                if (Core.Options is ExportPrintJobOptions)
                {
                    Core.Options.ProjectFile = projectFile;
                }
                Print(projectType, projectFile, false);
            }
            finally
            {
                if (!string.IsNullOrEmpty(printerSettingsFile))
                {
                    // The printer settings may have been changed by the job, so they are written
                    // back into the caller's stream.
                    StreamSerializationHelper.FileToStream(printerSettingsFile, printerSettingsStream, false);
                }

                // All files that share the temporary project's base name are queued for deletion.
                // The .ll preview is excluded because it may still be shown. The list is locked
                // because print jobs can run on other threads.
                string searchPattern = Path.ChangeExtension(projectFile, "*");
                foreach (string file in Directory.GetFiles(Path.GetDirectoryName(searchPattern), Path.GetFileName(searchPattern)))
                {
                    lock (_filesToDelete)
                    {
                        if (File.Exists(file) && string.Compare(Path.GetExtension(file), ".ll", true) != 0 && !_filesToDelete.Contains(file))
                        {
                            _filesToDelete.Add(file);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Start a print job
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project file name.</param>
        public void Print(LlProject projectType, string projectFile)
        {
            if (DataSource != null)
            {
                Print(projectType, projectFile, AutoShowSelectFile);
            }
            else
            {
                Print(projectType, projectFile, false);
            }
        }

        /// <summary>
        /// Start a print job
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project file name</param>
        /// <param name="showFileSelect">If true, a file select dialog is displayed to allow the user to select a project file.
        /// Once a project is selected, the showFileSelect is internally set to false, so that the project is not changed during an
        /// incremental, batch or threaded print job. On a new print job, no stored project information (like 'last page printed')
        /// is restored. Please use the AutoDefine events to restore your states (see also: BeforePrint event and ListLabelArgs.StateData)!</param>
        public void Print(LlProject projectType, string projectFile, bool showFileSelect)
        {
            if (DataSource != null)
            {
                // AutoDefinedVars are used
                Print(projectType, projectFile, showFileSelect, AutoDestination);
            }
            else
            {
                // Without a data source, the mode defaults to Export.
                Print(projectType, projectFile, showFileSelect, LlPrintMode.Export);
            }
        }

        /// <summary>
        /// Start a print job
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project file name.</param>
        /// <param name="showFileSelect">If true, a file select dialog is displayed to allow the user to select a project file.
        /// Once a project is selected, the showFileSelect is internally set to false, so that the project is not changed during an
        /// incremental, batch or threaded print job. On a new print job, no stored project information (like 'last page printed')
        /// is restored. Please use the AutoDefine events to restore your states (see also: BeforePrint event and ListLabelArgs.StateData)!</param>
        /// <param name="printMode">Print destination mode</param>
        public void Print(LlProject projectType, string projectFile, bool showFileSelect, LlPrintMode printMode)
        {
            if (DataSource != null)
            {
                // AutoDefinedVars are used
                Print(null, projectType, projectFile, showFileSelect, printMode, AutoBoxType, Core.GetActiveWindow(), AutoDialogTitle, AutoShowPrintOptions, Core.TempPath);
            }
            else
            {
                Print(null, projectType, projectFile, showFileSelect, printMode, LlBoxType.Normalwait, Core.GetActiveWindow(), string.Empty, true, Core.TempPath);
            }
        }

        /// <summary>
        /// Starts a print job.
        /// </summary>
        /// <param name="userData">Additional information.</param>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project file name.</param>
        /// <param name="showFileSelect">If true, a file select dialog is displayed to allow the user to select a project file.
        /// Once a project is selected, the showFileSelect is internally set to false, so that the project is not changed during an
        /// incremental, batch or threaded print job. On a new print job, no stored project information (like 'last page printed')
        /// is restored. Please use the AutoDefine events to restore your states (see also: BeforePrint event and ListLabelArgs.StateData)!</param>
        /// <param name="printMode">Print destination</param>
        /// <param name="boxType">Box settings</param>
        /// <param name="owner">Print-Monitor's window handle.</param>
        /// <param name="dialogTitle">Print-Monitor's caption</param>
        /// <param name="showPrintOptions">true to show print options dialog</param>
        /// <param name="tempPath">The template to be used for temporary file creation.E.g. the preview directory, export or print destination.
        /// In web apps, it must point to a location accessible by the web/webform application! Example:
        /// string tempPath = Server.MapPath(".")</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Print(object userData, LlProject projectType, string projectFile, bool showFileSelect, LlPrintMode printMode, LlBoxType boxType, IWin32Window owner, string dialogTitle, bool showPrintOptions, string tempPath)
        {
            // owner must not be null, because its Handle is read.
            Print(userData, projectType, projectFile, showFileSelect, printMode, boxType, owner.Handle, dialogTitle, showPrintOptions, tempPath);
        }

        /// <summary>
        /// Starts a print job.
        /// </summary>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project file name.</param>
        /// <param name="showFileSelect">If true, a file select dialog is displayed to allow the user to select a project file.
        /// Once a project is selected, the showFileSelect is internally set to false, so that the project is not changed during an
        /// incremental, batch or threaded print job. On a new print job, no stored project information (like 'last page printed')
        /// is restored. Please use the AutoDefine events to restore your states (see also: BeforePrint event and ListLabelArgs.StateData)!</param>
        /// <param name="printMode">Print destination</param>
        /// <param name="boxType">Box settings</param>
        /// <param name="dialogTitle">Print-Monitor's caption</param>
        /// <param name="showPrintOptions">true to show print options dialog</param>
        /// <param name="tempPath">The template to be used for temporary file creation.E.g. the preview directory, export or print destination.
        /// In web apps, it must point to a location accessible by the web/webform application! Example:
        /// string tempPath = Server.MapPath(".")</param>
        public void Print(LlProject projectType, string projectFile, bool showFileSelect, LlPrintMode printMode, LlBoxType boxType, string dialogTitle, bool showPrintOptions, string tempPath)
        {
            Print(null, projectType, projectFile, showFileSelect, printMode, boxType, Core.GetActiveWindow(), dialogTitle, showPrintOptions, tempPath);
        }

        /// <summary>
        /// Starts a print job.
        /// </summary>
        /// <param name="userData">Additional information.</param>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project file name.</param>
        /// <param name="showFileSelect">If true, a file select dialog is displayed to allow the user to select a project file.
        /// Once a project is selected, the showFileSelect is internally set to false, so that the project is not changed during an
        /// incremental, batch or threaded print job. On a new print job, no stored project information (like 'last page printed')
        /// is restored. Please use the AutoDefine events to restore your states (see also: BeforePrint event and ListLabelArgs.StateData)!</param>
        /// <param name="printMode">Print destination</param>
        /// <param name="boxType">Box settings</param>
        /// <param name="windowHandle">Print-Monitor's window handle.</param>
        /// <param name="dialogTitle">Print-Monitor's caption</param>
        /// <param name="showPrintOptions">true to show print options dialog</param>
        /// <param name="tempPath">The template to be used for temporary file creation.E.g. the preview directory, export or print destination.
        /// In web apps, it must point to a location accessible by the web/webform application! Example:
        /// string tempPath = Server.MapPath(".")</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Print(object userData,
                          LlProject projectType,
                          string projectFile,
                          bool showFileSelect,
                          LlPrintMode printMode,
                          LlBoxType boxType,
                          IntPtr windowHandle,
                          string dialogTitle,
                          bool showPrintOptions,
                          string tempPath)
        {
            // The project type is set for the whole print and restored in finally, even when the
            // print throws an exception.
            LlProject projectTypeSave = AutoProjectType;
            AutoProjectType = projectType;

            try
            {
                // is simple DataBinding used? (Null could be used when simulating data)
                if (DataSource != null)
                {
                    // Simple DataBinding always has highest prio!
                    AutoPrint(projectType, projectFile, showFileSelect, printMode, boxType, windowHandle, dialogTitle, showPrintOptions, tempPath);
                }
                else if (_defineVariablesHandler != null || _defineFieldsHandler != null)
                {
                    // simple variables
                    SimplePrint(userData, projectType, projectFile, showFileSelect, printMode, boxType, windowHandle, dialogTitle, showPrintOptions, tempPath);
                }
                else
                {
                    throw new LL_NoData_Exception("Please assign a DataSource for printing. If you just want to print some placeholders, a simple List<T> with just one item will do.");
                }
            }
            finally
            {
                AutoProjectType = projectTypeSave;
            }
        }

        /// <summary>
        /// Internal method that starts a 'simple' print job.
        /// </summary>
        /// <param name="userData">Additional information.</param>
        /// <param name="projectType">Project type</param>
        /// <param name="projectFile">Project file name.</param>
        /// <param name="showFileSelect">If true, a file select dialog is displayed to allow the user to select a project file.
        /// Once a project is selected, the showFileSelect is internally set to false, so that the project is not changed during an
        /// incremental, batch or threaded print job. On a new print job, no stored project information (like 'last page printed')
        /// is restored. Please use the AutoDefine events to restore your states (see also: BeforePrint event and ListLabelArgs.StateData)!</param>
        /// <param name="printMode">Print destination</param>
        /// <param name="boxType">Box settings</param>
        /// <param name="windowHandle">Print-Monitor's window handle.</param>
        /// <param name="dialogTitle">Print-Monitor's caption</param>
        /// <param name="showPrintOptions">true to show print options dialog</param>
        /// <param name="tempPath">The template to be used for temporary file creation.E.g. the preview directory, export or print destination.
        /// In web apps, it must point to a location accessible by the web/webform application! Example:
        /// string tempPath = Server.MapPath(".")</param>
        protected virtual void SimplePrint(object userData,
                          LlProject projectType,
                          string projectFile,
                          bool showFileSelect,
                          LlPrintMode printMode,
                          LlBoxType boxType,
                          IntPtr windowHandle,
                          string dialogTitle,
                          bool showPrintOptions,
                          string tempPath)
        {
            // Options set on Core override the arguments that were passed in.
            if (Core.Options != null)
            {
                projectFile = Core.Options.ProjectFile;
                showFileSelect = Core.Options.ShowFileSelect;
                showPrintOptions = Core.Options.ShowPrintOptions;
                printMode = Core.Options.Destination;
                boxType = Core.Options.BoxType;
            }

            bool repeatRecord = false;
            bool oldIncrementalPreview = IncrementalPreview;
            bool oldResetProjectState = false;

            int progress = 0;
            bool isLastRecord = false;
            bool showPrintDialog = (printMode == LlPrintMode.Preview);

            int recordCount = 0;
            int totalRecordCount = 0;

            // only auto define mode
            if (_isAutoDefineMode)
            {
                // check if legacy DataTable - this is faster and allows
                // setting NextRowState, ResetProjectState, and ChartRow.
                if (AdvancedDataBinding || !IsLegacyDataTableMode)
                {
                    // The total is only known for DataTable and DataView. With other sources it
                    // stays 0, and progress then comes from the event arguments.
                    if (DataSource is DataTable)
                    {
                        DataTable dt = DataSource as DataTable;
                        totalRecordCount = dt.Rows.Count;
                    }
                    else if (DataSource is DataView)
                    {
                        DataView dv = DataSource as DataView;
                        totalRecordCount = dv.Count;
                    }
                }
            }

            if (printMode == LlPrintMode.PreviewControl)
            {
                // Without a preview control, incremental preview is turned off for this job. It is
                // restored after the print.
                if (PreviewControl == null)
                {
                    IncrementalPreview = false;
                }

                System.Windows.Forms.PrintPreviewControl ppc = PreviewControl as PrintPreviewControl;
                if (ppc != null)
                {
                    if (ppc.Document != null)
                    {
                        // The old document holds the previous preview file. It is released before
                        // a new job writes its preview.
                        ppc.Document.Dispose();
                    }
                }
                else
                {
                    ListLabelPreviewControl ppc2 = PreviewControl as ListLabelPreviewControl;
                    if (ppc2 != null)
                    {
                        // Clears the file name so the control does not show the previous preview
                        // while a new one is created.
                        ppc2.FileName = string.Empty;
                    }
                }
            }

            // in class-mode we force the respective mode
            if ((projectType & LlProject.PROJECT_MASK) == LlProject.Label)
            {
                projectType = LlProject.Label;
            }
            else if ((projectType & LlProject.PROJECT_MASK) == LlProject.Card)
            {
                projectType = LlProject.Card;
            }
            else if ((projectType & LlProject.PROJECT_MASK) == LlProject.List)
            {
                projectType = LlProject.List;
            }

            // add extension if missing
            if (string.IsNullOrEmpty(Path.GetExtension(projectFile)))
            {
                switch (projectType)
                {
                    case LlProject.List:
                        projectFile = string.Format("{0}.{1}", projectFile, FileExtensions.GetFileExtension(LlProject.List, LlFileType.Project));
                        break;
                    case LlProject.Label:
                        projectFile = string.Format("{0}.{1}", projectFile, FileExtensions.GetFileExtension(LlProject.Label, LlFileType.Project));
                        break;
                    case LlProject.Card:
                        projectFile = string.Format("{0}.{1}", projectFile, FileExtensions.GetFileExtension(LlProject.Card, LlFileType.Project));
                        break;
                    default:
                        throw new LL_No_Project_Exception(string.Format("Unknown project type to get extension ({0})!", projectType));
                }
            }

            //Prompt usr wih 'Select Project File' dialog if requested. Not supported in web apps.
            if (showFileSelect && !IsRunningInWebApp())
            {
                //Utilize ll function to allow user selection of LL project
                Core.LlSelectFileDlgTitleEx(windowHandle, dialogTitle, projectType, ref projectFile);
            }
            // for Query Editor "Save As"
            if (_saveFilenameHandler != null)
            {
                OnSaveFilename(new SaveFilenameEventArgs(projectFile, false));
            }

            //Save the project's filename... Allows the LL engine to reference this file for the 
            //''print to preview'' operation, 
            Core.FileNamePendingPrint = projectFile;
            // Label and Card projects have no table, so fields are not defined and the simpler
            // label loop is used.
            bool oldClassMode = ((projectType == LlProject.Label) || (projectType == LlProject.Card));

            //Auto Defined vars: Clear them
            ChartFields.Clear();
            Variables.Clear();

            //Add the auto-define fields & variables
            DefineElementsEventArgs defineArgs = new DefineElementsEventArgs(userData, true, progress, isLastRecord, false);

            if (_isAutoDefineMode)
            {
                OnAutoDefineVariables(defineArgs);
            }
            else
            {
                OnDefineVariables(defineArgs);
            }
            progress = defineArgs.ProgressPercent;

            if (!oldClassMode)
            {
                Fields.Clear();

                defineArgs = new DefineElementsEventArgs(userData, true, progress, isLastRecord, false);
                if (_isAutoDefineMode)
                {
                    OnAutoDefineFields(defineArgs);
                }
                else
                {
                    OnDefineFields(defineArgs);
                }
                progress = defineArgs.ProgressPercent;
            }

            // In a web app there is no file dialog, so an empty project name is rejected before
            // the job starts.
            if (IsRunningInWebApp() && string.IsNullOrEmpty(projectFile))
            {
                throw new LL_CfgNotFound_Exception("Make sure to set the AutoProjectFile property to the project of your choice!");
            }

            LlBoxType realBoxInUse = boxType;
            // Web apps cannot show a progress box, so no box is used there.
            if (IsRunningInWebApp())
            {
                realBoxInUse = LlBoxType.None;
            }

            // Print Start / File select
            Core.LlPrintWithBoxStart(projectType, projectFile, printMode, realBoxInUse, windowHandle, dialogTitle);

            int oldCopies = 1;

            // With an export configuration, the destination is checked later by the export path.
            // For other web jobs, export options or an export context must be set, or there would
            // be nowhere to write.
            if (Core.Options is ExportPrintJobOptions)
            {
                // check later (to be export-compatible)
            }
            else if (IsRunningInWebApp() && ExportOptions.Count == 0 && _exportSystemContext == null)
            {
                throw new LL_NoDestination_Exception("No destination error - make sure to add \"Export.File\", \"Export.Target\" and \"Export.Path\" to the ExportOptions enumeration!");
            }

            OnDefinePrintOptions(EventArgs.Empty);

            // set print options
            if (printMode == LlPrintMode.Export || printMode == LlPrintMode.Preview || printMode == LlPrintMode.PreviewControl)
            {
                SetExportOptions(printMode);
            }

            // The preview file name is read before the print ends, so it can be shown or moved
            // into the preview control afterwards.
            string oldPreviewFileName = Core.LlGetOptionString(LlOptionString.PreviewFileName);

            //Labels do not support multiple copies from LL core (but use this data for a hardware-copies approach later)
            if (oldClassMode)
            {
                // Similar to after start (w/box (export or preview)), labels only
                // have one copy printed in the pages, but may request hardware-copies
                oldCopies = Core.LlPrintGetOption(LlPrintOption.Copies);
                if (!showPrintOptions)
                {
                    Core.LlPrintSetOption(LlPrintOption.Copies, 1);
                }
            }

            if (showPrintOptions && !IsRunningInWebApp())
            {
                // Labels only have one copy
                if (oldClassMode)
                {
                    // The dialog is shown with the user's original copy count.
                    Core.LlPrintSetOption(LlPrintOption.Copies, oldCopies);
                }
                else
                {
                    // for lists only printers are included in the copy count
                    Core.LlPrintSetOption(LlPrintOption.Dialog_OnlyPrinterCopies, 1);
                }

                // Displays the 'Print Options' Dialog
                Core.LlPrintOptionsDialog(windowHandle, dialogTitle);

                // set correct start page (similar to not showing the print options dialog)
                Core.LlPrintSetOption(LlPrintOption.StartPage, 1);

                if (printMode != LlPrintMode.PreviewControl)
                {
                    // The destination the user picks in the options dialog decides whether the
                    // preview is shown after printing. For PreviewControl the preview goes to the
                    // control, so this is not evaluated there.
                    showPrintDialog = (Core.LlPrintGetOption(LlPrintOption.Dialog_Destination) == (int)LlDestination.Preview);
                }

                // check user's selection
                if (oldClassMode)
                {
                    // With hardware copies off, the chosen copy count is moved into oldCopies and
                    // the core prints a single copy. With hardware copies on, the printer handles
                    // copies, so the loop runs once.
                    if (UseHardwareCopiesForLabels == false)
                    {
                        // copies are not changed by LL core since we are using the old version
                        // but we need to change this for the automatic hardware support
                        oldCopies = Core.LlPrintGetOption(LlPrintOption.Copies);
                        Core.LlPrintSetOption(LlPrintOption.Copies, 1);
                    }
                    else
                    {
                        oldCopies = 1;
                    }
                }
                else
                {
                    //new way of Copies-Handling. Copies may be honored i.e. by exporting
                    if (Core.LlPrintGetOption(LlPrintOption.Copies_Supported) == (int)LlCopiesSupported.ll_print_copies_counted)
                    {
                        // copies are counted by ll (print or export supports it)
                        Core.LlPrintSetOption(LlPrintOption.Copies, 1);
                    }
                }
            }

            // box display info
            string currentStatus = string.Empty;
            string currentObject = string.Empty;
            Core.LlPrintGetPrinterInfo(ref currentStatus, ref currentObject);
            //Save the status to be passed when building each page...
            string displayText = currentStatus;

            //Set the temp. path for preview
            if ((showPrintDialog) || (printMode == LlPrintMode.PreviewControl))
            {
                Core.LlPreviewSetTempPath(tempPath);
            }

            if (oldClassMode)
            {
                //Print With Boxes (Combined Projects/Labels) Print Loop
                while (!isLastRecord)
                {
                    // auto define mode
                    defineArgs = new DefineElementsEventArgs(userData, false, progress, isLastRecord, false);
                    if (_isAutoDefineMode)
                    {
                        OnAutoDefineVariables(defineArgs);
                    }
                    else
                    {
                        OnDefineVariables(defineArgs);
                    }

                    // calculate progress if not set by user
                    recordCount++;

                    // check if legacy DataTable - this is faster and allows
                    // setting NextRowState, ResetProjectState, and ChartRow.
                    if (_isAutoDefineMode && (AdvancedDataBinding || !IsLegacyDataTableMode) && totalRecordCount > 0)
                    {
                        // Progress comes from the row count when it is known. For example, 25 of
                        // 200 rows gives 12.5, which rounds to 12, so the progress is 12 percent.
                        // Otherwise the value from the event handler is used.
                        progress = Convert.ToInt32(((double)recordCount / (double)totalRecordCount) * 100);
                    }
                    else
                    {
                        // provided by the event arguments otherwise
                        progress = defineArgs.ProgressPercent;
                    }

                    isLastRecord = defineArgs.IsLastRecord;
                    // Progress is clamped to 0..100 before it goes to the box and the
                    // NotifyProgress handlers.
                    if (progress < 0)
                    {
                        progress = 0;
                    }
                    if (progress > 100)
                    {
                        progress = 100;
                    }
                    if (_notifyProgressHandler != null)
                    {
                        // displayText is passed by ref, so a handler may change the status text
                        // shown in the box.
                        NotifyProgressEventArgs notifyArgs = new NotifyProgressEventArgs(ref displayText, progress);
                        OnNotifyProgress(notifyArgs);
                    }
                    //Write the status string before printing the next page or label...
                    Core.LlPrintSetBoxText(displayText, progress);

                    // Hardware copies for labels: each record is sent oldCopies times, for example
                    // 3 copies gives 3 LlPrint calls per record. It stays 1 when copies are
                    // counted by the core.
                    for (int i = oldCopies; i > 0; i--)
                    {
                        // for labels we do not need to handle printjobs and former error messages
                        while (!Core.LlPrint())
                        {
                        }
                    }
                }
            }
            else
            {
                //Print With Boxes (Lists) Print Loop

                bool inRecursion = false;//Is this loop in a "Create New Page" state?
                // The outer loop runs while records remain, or after the last record while the
                // previous page still asked for a repeat (inRecursion), so the closing page gets
                // printed too. repeatRecord is reset before each check, which keeps it from ending
                // the loop early.
                while (((inRecursion) && (isLastRecord) && (repeatRecord == false))
                    || ((isLastRecord == false) && (repeatRecord == false)))
                {
                    if (isLastRecord && _isAutoDefineMode)
                    {
                        // Print the default quit page
                        OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(false));
                    }
                    else
                    {
                        // auto define mode
                        defineArgs = new DefineElementsEventArgs(userData, false, progress, isLastRecord, false);
                        if (_isAutoDefineMode)
                        {
                            OnAutoDefineVariables(defineArgs);
                        }
                        else
                        {
                            OnDefineVariables(defineArgs);
                        }
                        progress = defineArgs.ProgressPercent;
                        isLastRecord = defineArgs.IsLastRecord;
                    }

                    repeatRecord = false;
                    try
                    {
                        // Repeats LlPrint until the page is started.
                        while (!Core.LlPrint())
                        {
                        }
                    }
                    catch (LL_CannotCreateTempFile_Exception)
                    {
                        throw new LL_CannotCreateTempFile_Exception("No sufficient rights to create a file. When printing to export, make sure you have assigned sufficient rights to Export.Path and Export.File");
                    }

                    // terminate?
                    if (Core.LlPrintGetOption(LlPrintOption.PageIndex) > Core.LlPrintGetOption(LlPrintOption.LastPage))
                    {
                        // workaround for issue with Word rendering when printing asynchronously
                        if (Core != null &&
                            AutoDestination == LlPrintMode.PreviewControl)
                        {
                            Core.LlPrintAbort();
                        }

                        // document completely printed
                        break;
                    }

                    // Multiple Printer Fields (one field per iteration)
                    while ((inRecursion && (isLastRecord) && (repeatRecord == false)) || ((isLastRecord == false) && (repeatRecord == false)))
                    {
                        if (!inRecursion)
                        {
                            // Process the next record/row
                            defineArgs = new DefineElementsEventArgs(userData, false, progress, isLastRecord, oldResetProjectState);
                            if (_isAutoDefineMode)
                            {
                                OnAutoDefineFields(defineArgs);
                            }
                            else
                            {
                                OnDefineFields(defineArgs);
                            }

                            // calculate progress if not set by user
                            recordCount++;

                            // check if legacy DataTable - this is faster and allows
                            // setting NextRowState, ResetProjectState, and ChartRow.
                            if (_isAutoDefineMode && (AdvancedDataBinding || !IsLegacyDataTableMode) && totalRecordCount > 0)
                            {
                                progress = Convert.ToInt32(((double)recordCount / (double)totalRecordCount) * 100);
                            }
                            else
                            {
                                // provided by the event arguments otherwise
                                progress = defineArgs.ProgressPercent;
                            }

                            isLastRecord = defineArgs.IsLastRecord;
                            oldResetProjectState = defineArgs.ResetProjectState;
                        }
                        if (progress < 0)
                        {
                            progress = 0;
                        }
                        if (progress > 100)
                        {
                            progress = 100;
                        }
                        if (_notifyProgressHandler != null)
                        {
                            NotifyProgressEventArgs notifyArgs = new NotifyProgressEventArgs(ref displayText, progress);
                            OnNotifyProgress(notifyArgs);
                        }
                        //Write the status string before printing the next page or label...
                        Core.LlPrintSetBoxText(displayText, progress);

                        // Print current record to boxes
                        repeatRecord = ((int)Core.LlPrintFields() == (int)LlPrintFieldsReturnValues.FieldsCheck);

                        if (!inRecursion)
                        {
                            try
                            {
                                // highly optional
                                if (UseChartFields)
                                {
                                    Core.LlPrintDeclareChartRow(LlDeclareChartRow.ForObjects);
                                }
                            }
                            catch (ListLabelException)
                            {
                                // no need to worry here
                            }
                        }

                        // Sets inRecursion so the outer loop starts a new page and the next pass only
                        // reprints the current record. repeatRecord is cleared again so the loop
                        // condition lets that pass run.
                        if (repeatRecord)
                        {
                            // additional pages
                            inRecursion = true;
                            repeatRecord = false;
                            break;
                        }

                        inRecursion = false;

                        // Reset of the project state is only done mid-run. On the last record, the
                        // normal LlPrintFieldsEnd after the loop closes the page.
                        if (oldResetProjectState && !isLastRecord)
                        {
                            // Every pending footer and linked object has to finish before the
                            // reset, so this repeats while more pages are needed.
                            while (Core.LlPrintFieldsEnd() == (int)LlPrintFieldsReturnValues.FieldsCheck)
                            {
                            }

                            // Immediately reset the project (state, etc.)
                            Core.LlPrintResetProjectState();

                            // auto define fields and variables
                            defineArgs = new DefineElementsEventArgs(userData, false, progress, isLastRecord, false);
                            if (_isAutoDefineMode)
                            {
                                OnAutoDefineVariables(defineArgs);
                            }
                            else
                            {
                                OnDefineVariables(defineArgs);
                            }

                            // go ahead in printing
                            while (!Core.LlPrint())
                            {
                            }

                            oldResetProjectState = false;
                        }
                    }
                }

                // Closes the table on the last page. It repeats while footers still need
                // additional pages.
                while (Core.LlPrintFieldsEnd() == (int)LlPrintFieldsReturnValues.FieldsCheck)
                {
                }
            }

            //Print End
            Core.LlPrintEnd();

            // If no preview file name was set, it is taken from the project file with an .ll
            // extension. For example, "orders.lst" becomes "orders.ll".
            if (string.IsNullOrEmpty(oldPreviewFileName))
            {
                oldPreviewFileName = System.IO.Path.ChangeExtension(projectFile, ".ll");
            }

            // change the temp filename if needed
            if (!string.IsNullOrEmpty(tempPath))
            {
                string fileName = Path.GetFileName(oldPreviewFileName);
                oldPreviewFileName = Path.Combine(tempPath, fileName);
            }

            //Display Preview if apporpriate
            if (showPrintDialog)
            {
                Core.LlPreviewDisplay(oldPreviewFileName, string.Empty, windowHandle);
                // Preview files are removed once the dialog is closed, since this call blocks
                // while the preview is shown.
                Core.LlPreviewDeleteFiles(oldPreviewFileName, string.Empty);
            }

            if (printMode == LlPrintMode.PreviewControl)
            {
                if (PreviewControl == null)
                {
                    // Restores the IncrementalPreview value that was turned off at the start when
                    // no control was assigned.
                    IncrementalPreview = oldIncrementalPreview;
                }

                if (PreviewControl != null)
                {
                    // hard coupling for standard Microsoft controls
                    System.Windows.Forms.PrintPreviewControl ppc = PreviewControl as PrintPreviewControl;
                    if (ppc != null)
                    {
                        // The standard WinForms preview controls get a document that renders the
                        // preview file. The document is created here because the file only exists
                        // after LlPrintEnd.
                        ppc.Document = new ListLabelDocument(new PreviewFile(oldPreviewFileName, true));
                    }

                    PrintPreviewDialog ppd = PreviewControl as PrintPreviewDialog;
                    if (ppd != null)
                    {
                        ppd.Document = new ListLabelDocument(new PreviewFile(oldPreviewFileName, true));
                    }

                    ListLabelDocument ppd2 = PreviewControl as ListLabelDocument;
                    if (ppd2 != null)
                    {
                        ppd2.PreviewFile = new PreviewFile(oldPreviewFileName, true);
                    }

                    ListLabelPreviewControl ppd3 = PreviewControl as ListLabelPreviewControl;
                    if (ppd3 != null)
                    {
                        ppd3.FileName = oldPreviewFileName;
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates command string.
        /// </summary>
        /// <param name="expression">List & Label expression.</param>
        /// <param name="includeFields">Allows fields usage.</param>
        /// <returns>Expression result object.</returns>
        public object EvaluateExpression(string expression, bool includeFields)
        {
            UpdateLLXBase();

            IntPtr expressionHandle = Core.LlExprParse(expression, includeFields);
            if (expressionHandle != IntPtr.Zero)
            {
                object result = Core.LlExprEvaluateVar(expressionHandle);
                // The handle is released as soon as the value is read. An invalid expression
                // throws an exception with the core's error text.
                Core.LlExprFree(expressionHandle);

                return result;
            }
            throw new LL_Expression_Exception(string.Format("Expression invalid: \"{0}\"", Core.LlExprError()));
        }

        /// <summary>
        /// Evaluates command string. returns expression-handle as parameter (for LL Message)
        /// </summary>
        /// <param name="expression">List & Label expression.</param>
        /// <param name="includeFields">Allows fields usage.</param>
        /// <param name="expressionHandle">Expression handle</param>
        /// <returns>Expression result object.</returns>
        internal object EvaluateExpression(string expression, bool includeFields, out IntPtr expressionHandle)
        {
            // The handle is not freed here. It is passed out, and the caller must release it.
            IntPtr expressionHandleInternal = Core.LlExprParse(expression, includeFields);
            if (expressionHandleInternal != IntPtr.Zero)
            {
                object result = Core.LlExprEvaluateVar(expressionHandleInternal);
                expressionHandle = expressionHandleInternal;
                return result;
            }
            throw new LL_Expression_Exception(string.Format("Expression invalid: \"{0}\"", Core.LlExprError()));
        }

        /// <summary>
        /// Defines user defined functions displayed in the expression helper.
        /// </summary>
        [LlCategoryAttribute("Designer"),
        Description("Allows to add custom designer funtions."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DesignerFunctionCollection DesignerFunctions
        {
            get
            {
                return _designerFunctions;
            }
        }

        /// <summary>
        /// Defines user defined objects displayed in the expression helper.
        /// </summary>
        [LlCategoryAttribute("Designer"),
        Description("Allows to add custom designer objects."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DesignerObjectCollection DesignerObjects
        {
            get
            {
                return _designerObjects;
            }
        }

        /// <summary>
        /// Defines user defined actions displayed in the designer action panel.
        /// </summary>
        [LlCategoryAttribute("Designer"),
        Description("Allows to add custom designer actions."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DesignerActionCollection DesignerActions
        {
            get
            {
                return _designerActions;
            }
        }

        /// <summary>
        /// Preview
        /// </summary>
        [Description("Gets or sets the ListLabelPreviewControl."),
        LlCategoryAttribute("Print")]
        public object PreviewControl
        {
            get
            {
                return _previewControl;
            }
            set
            {
                // Setting null detaches a ListLabelPreviewControl before the reference is dropped,
                // so it no longer receives pages.
                if (value == null)
                {
                    // null - PreviewFile
                    if (_previewControl != null)
                    {
                        if (_previewControl is ListLabelPreviewControl)
                        {
                            ListLabelPreviewControl llpd1 = _previewControl as ListLabelPreviewControl;
                            llpd1.Detach();
                        }
                        _previewControl = null;
                    }
                }
                else
                {
                    // stop old connection
                    if (_previewControl != null && IncrementalPreview && _previewControl is ListLabelPreviewControl)
                    {
                        ListLabelPreviewControl llpd0 = _previewControl as ListLabelPreviewControl;
                        llpd0.Detach();
                    }

                    _previewControl = value;

                    if (IncrementalPreview && value is ListLabelPreviewControl)
                    {
                        ListLabelPreviewControl llpd = value as ListLabelPreviewControl;
                        llpd.Attach(this, 0);
                    }
                }
            }
        }


        /// <summary>
        /// Allows access to all internal methods.
        /// </summary>
        [
        Browsable(false),
        Description("Access to the internal core methods.")
        ]
        public LlCore Core
        {
            get
            {
                // Each thread uses its own core. The creating thread uses _core, other threads get
                // theirs by thread id, and in single-thread mode every caller uses the worker's
                // core.
                if (ForceSingleThread)
                {
                    return GetCoreFromThreadId(ListLabelPrintWorker.SingleThreadId);
                }
                if (GetCurrentThreadId() != _creatingThreadId)
                {
                    return GetCoreFromThreadId(GetCurrentThreadId());
                }
                else
                {
                    return _core;
                }
            }
        }

        internal static int GetCurrentThreadId()
        {
            return System.Threading.Thread.CurrentThread.ManagedThreadId;
        }

        internal LlCore InternalCore(bool threadSpecific)
        {
            if (threadSpecific)
            {
                return GetCoreFromThreadId(GetCurrentThreadId());
            }
            else
            {
                return _core;
            }
        }

        /// <summary>
        /// LicensingInfo
        /// </summary>
        [Browsable(true),
        LlCategoryAttribute("Configurations"),
        DefaultValue(""),
        Description("Sets your personal license information. Important: Has to be set before redistribution.")]
        public string LicensingInfo
        {
            get
            {
                return _licensingInfo;
            }
            set
            {
                // The value is sent to the core first. If that call throws an exception, the
                // stored value is left as it was.
                Core.LlSetOptionString(LlOptionString.LicensingInfo, value);
                _licensingInfo = value;
            }
        }

        /// <summary>
        /// Sets a password for encryption of the project.
        ///
        /// Attention: If the project file is not loaded correctly, please consider this first!
        /// </summary>
        [Browsable(true),
        LlCategoryAttribute("Configurations"),
        Description("Sets a password for encryption of the project files"),
        DefaultValue("")]
        public string ProjectPassword
        {
            get
            {
                return _projectPassword;
            }
            set
            {
                Core.LlSetOptionString(LlOptionString.ProjectPassword, value);
                _projectPassword = value;
            }
        }

        /// <summary>
        /// Gets or sets all the fields handled by the ListLabel component.
        /// </summary>
        [
        Browsable(false),
        Description("Access and add fields")]
        public FieldCollection Fields
        {
            get
            {
                return Core.Fields;
            }
        }

        /// <summary>
        /// Gets or sets all the variables handled by the ListLabel component.
        /// </summary>
        [
        Description("Access and add variables"),
        Browsable(false)
        ]
        public VariableCollection Variables
        {
            get
            {
                return Core.Variables;
            }
        }

        /// <summary>
        /// Gets or sets all the ChartFields handled by the ListLabel component.
        /// </summary>
        [
        Browsable(false),
        Description("Access and add chart fields")
        ]
        public ChartFieldCollection ChartFields
        {
            get
            {
                return Core.ChartFields;
            }
        }

        // added localizable, see http://connect.microsoft.com/VisualStudio/feedback/ViewFeedback.aspx?FeedbackID=190032 #596798
        // design time only though
        /// <summary>
        /// Language
        /// </summary>
        [LlCategoryAttribute("Designer"),
        DefaultValue(LlLanguage.Default),
        Localizable(true),
        Description("Sets the language for the configuration dialogs.")]
        public LlLanguage Language
        {
            get
            {
                return _language;
            }
            set
            {
                _language = value;
                // Changing the language requires closing and reopening the job. Every option is
                // saved first, because a new job starts with default settings.
                bool jobWasOpen = (Core.Handle != -1);
                LlUnits oldUnits = Unit;
                string oldLicensingInfo = LicensingInfo;
                string oldProjectPasssword = ProjectPassword;
                bool oldHelpAvailable = HelpAvailable;
                bool oldAutoMultipage = AutoMultipage;
                bool oldSpaceOptimization = SpaceOptimization;
                bool oldVarsCaseSensitive = VarsCaseSensitive;
                bool oldXlatVarNames = XlatVarNames;
                bool oldNoPrintJobSupervision = NoPrintJobSupervision;
                bool oldCreateInfo = CreateInfo;
                bool oldAddVarsToFields = AddVarsToFields;
                bool oldConvertCRLF = ConvertCRLF;
                bool oldDelayTableHeader = DelayTableHeader;
                int oldEMFResolution = EMFResolution;
                LlNewExpressions oldNewExpressions = NewExpressions;
                bool oldNoNoTableCheck = NoNoTableCheck;
                bool oldNoParameterCheck = NoParameterCheck;
                bool oldSortVariables = SortVariables;
                LlStorageSystem oldStorageSystem = StorageSystem;
                bool oldSupportPageBreak = SupportPageBreak;
                LlTableColoring oldTableColoring = TableColoring;
                bool oldUseBarcodeSizes = UseBarcodeSizes;
                bool oldUseHostprinter = UseHostprinter;
                bool oldInterCharSpacing = InterCharSpacing;
                bool oldIncludeFontDescent = IncludeFontDescent;
                bool oldUseChartFields = UseChartFields;
                bool oldenableEvents = EnableCallbacks;
                bool oldCheckUsedIdentifiers = CheckUsedIdentifiers;
                LlDialog3DText oldDialog3DText = Dialog3DText;
                bool oldCompressStorage = CompressStorage;
                int oldPreviewZoom = PreviewZoom;
                bool oldIncrementalPreview = IncrementalPreview;
                LlTabStop oldTabStops = TabStops;
                LlDialogBitmapButton oldDialogButtons = DialogButtons;
                LlDialogFrame oldDialogFrame = DialogFrame;
                LlDialogMode oldDialogMode = DialogMode;
                if (jobWasOpen)
                {
                    // The callback is removed before LlJobClose, so no notifications reach a
                    // closed job.
                    if (_enableCallbacks)
                    {
                        Core.LlSetNotificationCallback(null);
                    }
                    Core.LlJobClose();
                }
                // This option has to be set before LlJobOpen to take effect for the new job.
                Core.LlSetOption(LlOption.MaxRtfVersion, _maxRTFVersion);
                Core.LlJobOpen((int)Language);

                // remove existent custom fields/vars
                Variables.Clear();
                Fields.Clear();
                ChartFields.Clear();
                // Options are restored only when a job was open before. On the first open, the
                // defaults stay.
                if (jobWasOpen)
                {
                    LicensingInfo = oldLicensingInfo;
                    ProjectPassword = oldProjectPasssword;
                    HelpAvailable = oldHelpAvailable;
                    AutoMultipage = oldAutoMultipage;
                    SpaceOptimization = oldSpaceOptimization;
                    VarsCaseSensitive = oldVarsCaseSensitive;
                    XlatVarNames = oldXlatVarNames;
                    CreateInfo = oldCreateInfo;
                    AddVarsToFields = oldAddVarsToFields;
                    ConvertCRLF = oldConvertCRLF;
                    DelayTableHeader = oldDelayTableHeader;
                    EMFResolution = oldEMFResolution;
                    NewExpressions = oldNewExpressions;
                    NoNoTableCheck = oldNoNoTableCheck;
                    NoParameterCheck = oldNoParameterCheck;
                    SortVariables = oldSortVariables;
                    StorageSystem = oldStorageSystem;
                    SupportPageBreak = oldSupportPageBreak;
                    TableColoring = oldTableColoring;
                    UseBarcodeSizes = oldUseBarcodeSizes;
                    UseHostprinter = oldUseHostprinter;
                    InterCharSpacing = oldInterCharSpacing;
                    IncludeFontDescent = oldIncludeFontDescent;
                    UseChartFields = oldUseChartFields;
                    EnableCallbacks = oldenableEvents;
                    CheckUsedIdentifiers = oldCheckUsedIdentifiers;
                    Dialog3DText = oldDialog3DText;
                    CompressStorage = oldCompressStorage;
                    PreviewZoom = oldPreviewZoom;
                    TabStops = oldTabStops;
                    DialogButtons = oldDialogButtons;
                    DialogFrame = oldDialogFrame;
                    DialogMode = oldDialogMode;
                    NoPrintJobSupervision = oldNoPrintJobSupervision;
                    IncrementalPreview = oldIncrementalPreview;
                    Unit = oldUnits;
                }
                //JobOpen stuff is being called
                UpdateDlgboxMode();
                // The callback is registered on the new job with every notification enabled.
                if (_enableCallbacks)
                {
                    if (_callbackHandler == null)
                    {
                        _callbackHandler = GeneralLlCallback;
                    }
                    Core.LlSetNotificationCallback(_callbackHandler);
                    Core.LlSetOption(LlOption.CallbackMask, (int)LlCallback.All);
                }
            }
        }

        /// <summary>
        /// EnableCallbacks.
        /// </summary>
        [Browsable(false),
        LlCategoryAttribute("Configurations"),
        DefaultValue(true),
        EditorBrowsable(EditorBrowsableState.Never),
        Description("Allows to disable the callbacks/ events for performance purposes.")]
        public bool EnableCallbacks
        {
            get
            {
                return _enableCallbacks;
            }
            set
            {
                _enableCallbacks = value;
            }
        }

        /// <summary>
        /// Allows to disable the UsedIdentifiers check
        /// </summary>
        [Browsable(false),
        LlCategoryAttribute("Configurations"),
        DefaultValue(true),
        Description("Allows to disable the UsedIdentifiers check.")]
        public bool CheckUsedIdentifiers
        {
            get;
            set;
        }

        /// <summary>
        /// Debug
        /// </summary>
        [LlCategoryAttribute("Configurations"),
        DefaultValue(LlDebug.Disabled),
        Description("Sets the debug mode. You may link multiple options like \"LlDebug.Enabled | LlDebug.LogToFile\".")]
        public LlDebug Debug
        {
            get
            {
                return _debug;
            }
            set
            {
                // ll 16 specialty
                if (((value & LlDebug.PrinterInfo) == LlDebug.PrinterInfo) || ((value & LlDebug.LogToFile) == LlDebug.LogToFile))
                {
                    _debug = value | LlDebug.Enabled;
                }
                else
                {
                    _debug = value;
                }

                LlCore.LlSetDebug(_debug);
            }
        }

        /// <summary>
        /// Gets or sets the path used for LL debugging if _debug = LlDebug.Enabled | LlDebug.LogToFile.
        /// </summary>
        [LlCategoryAttribute("Configurations"),
        Description("Sets the log file's path if log to file is enabled (Debug = LlDebug.Enabled | LlDebug.LogToFile."),
        Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string DebugLogFilePath
        {
            get
            {
                // Returns null when the core cannot supply the option.
                try
                {
                    return Core.LlGetOptionString(LlOptionString.LogFilePath);
                }
                catch (ListLabelException)
                {
                    return null;
                }
            }
            set
            {
                // Null is stored as an empty string.
                string logFilePath = (value != null) ? value : string.Empty;
                Core.LlSetOptionString(LlOptionString.LogFilePath, logFilePath);
            }
        }

        /// <summary>
        /// Dialog3DText
        /// </summary>
        [DefaultValue(LlDialog3DText.Texts_2D),
        // add these attributes in order to remove the deprecated warnings
        // (we do not want our VS client to see them anyway)
        EditorBrowsable(EditorBrowsableState.Never),
        Description("Determines whether button texts are displayed in 3D-style or not."),
        Browsable(false),
        LlCategoryAttribute("Designer")]
        public LlDialog3DText Dialog3DText
        {
            get
            {
                return _dialog3DText;
            }
            set
            {
                _dialog3DText = value;
                // The dialog box mode is recalculated from the combined dialog settings.
                UpdateDlgboxMode();
            }
        }
    }
}
