using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using evrilix.ListLabel19.DesignerExtensions;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// The main component used for printing, designing and exporting.
    /// </summary>
    /// <threadsafety static="true" instance="false" />
    public partial class ListLabel : Component, IDesignerFunctionEnumeration, IDesignerObjectEnumeration, IDisposable
    {
        private object _lockObject = new object();
        internal Hashtable _userObjects = new Hashtable();
        internal Hashtable _userObjectsDialogs = new Hashtable();
        private string _licensingInfo = string.Empty;
        private string _projectPassword = string.Empty;
        private LlLanguage _language = LlLanguage.Default;

        private int _maxRTFVersion = 1025;

        private bool _advancedDataBinding = true;
        private LlDialogBitmapButton _dialogButtons = LlDialogBitmapButton.Without_Bitmaps;

        private LlDialogMode _dialogMode = LlDialogMode.Office2003;

        // The objects created by ListLabel need to be cleaned up
        // If ListLabel is addressed from multiple threads we need one core object per thread
        // The cores are created on demand
        private Dictionary<int, LlCore> _corePerThread = new Dictionary<int, LlCore>();
        private object _lockForCoreList = new object();

        // Contains all files which need to be deleted before ListLabel terminates
        private List<string> _filesToDelete = new List<string>();
        // Contains all objects which have to be disposed after ListLabel
        private List<IDisposable> _childList = new List<IDisposable>();

        // Contains all data objects/tabels the user has set up via LlSetDataSource or PrintTables(DataTable, ...)
        private List<string> _passedTables = new List<string>();
        private List<string> _suppressedTables = new List<string>();
        private List<string> _passedRelations = new List<string>();
        // An export context supplied by a hosting web application; nothing in the library sets it,
        // so a web job needs export options to have a destination.
        private object _exportSystemContext = null;

        private string m_DataMember = string.Empty;
        private string m_AutoProjectFile = string.Empty;
        private LlPrintMode m_AutoDestination = LlPrintMode.Export;
        private string m_AutoDialogTitle = string.Empty;
        private string m_sLastProjectFile = string.Empty;
        private LlBoxType m_AutoBoxType = LlBoxType.StandardAbort;
        private LlAutoMasterMode m_AutoMasterMode = LlAutoMasterMode.AsFields;
        private LlProject m_AutoProjectType = LlProject.List;
        private bool m_AutoFileAlsoNew = true;
        private bool m_AutoShowPrintOptions = true;
        private bool m_AutoShowSelectFile = true;
        private bool autoDesignerPreview = true;

        [LlCategory("Designer"), Description("This event is called if a project file is stored in the Designer.")]
        public event SaveFilenameHandler SaveFilename
        {
            add { _saveFilenameHandler += value; }
            remove { _saveFilenameHandler -= value; }
        }

        [LlCategory("Print"), Description("This event is called whenever the progress information is updated in databound mode.")]
        public event NotifyProgressHandler NotifyProgress
        {
            add { _notifyProgressHandler += value; }
            remove { _notifyProgressHandler -= value; }
        }

        [LlCategory("Designer"), Description("This event is called whenever a project is loaded in the Designer.")]
        public event ProjectLoadedHandler ProjectLoaded
        {
            add { _projectLoadedHandler += value; }
            remove { _projectLoadedHandler -= value; }
        }

        [LlCategory("Designer"), Description("This event is used to provide printing events for the Designer.")]
        public event DesignerPrintJobHandler DesignerPrintJob
        {
            add { _designerPrintJobHandler += value; }
            remove { _designerPrintJobHandler -= value; }
        }

        [LlCategory("Designer"), Description("This event is used to provide drill down reporting functionality.")]
        public event DrilldownJobHandler DrilldownJob
        {
            add { _drilldownJobHandler += value; }
            remove { _drilldownJobHandler -= value; }
        }

        [LlCategory("Designer"), Description("This event is triggered whenever an inplace Designer window is closed and can be used for cleanup.")]
        internal event EventHandler<EventArgs> InplaceDesignerClosed
        {
            add { _eventHandler += value; }
            remove { _eventHandler -= value; }
        }

        public event EventHandler<HyperLinkClickedEventArgs> HandleHyperlinkAction
        {
            add { _hyperLinkClickedHandler += value; }
            remove { _hyperLinkClickedHandler -= value; }
        }

        /// <summary>
        /// Initializes the ListLabel component.
        ///
        /// ListLabel is protected by a licensing system that binds the user to the licensing
        /// key code. This is implemented by a dual licensing scheme:
        /// All developers or users who receive a registered license copy of ListLabel have
        /// to enter the (hexadecimal) key code to enable their projects in running mode.
        /// If you are still evaluating ListLabel you do not have to enter anything.
        /// </summary>
        /// <param name = "container">The container object</param>
        public ListLabel(IContainer container)
        {
            // The language passed here is the field's initial value, Default, so the configuration
            // key may still set the language.
            Init(_language, null, true, null);
            container.Add(this);
        }

        /// <summary>
        /// Initializes a ListLabel component on a copy of an existing job, e.g. the job a designer
        /// object lives in. The copy keeps that job's options; no callbacks are registered.
        /// </summary>
        /// <param name="jobHandle">The handle of the job to copy.</param>
        public ListLabel(int jobHandle)
        {
            _creatingThreadId = GetCurrentThreadId();
            _worker = new ListLabelPrintWorker(this);
            _exportOptions = new ListLabelExportOptions(this);
            _core = new LlCore(this);
            Core.LlJobOpenCopy(jobHandle);
            Dictionary = new ListLabelDictionary(this);
            _projectParamaters = new ProjectParameters(Core);
            _fileExtensions = new FileExtensions(Core);
            _designerFunctions = new DesignerFunctionCollection();
            _designerObjects = new DesignerObjectCollection();
            _designerActions = new DesignerActionCollection();
        }

        /// <summary>
        /// Initializes the ListLabel component.
        ///
        /// ListLabel is protected by a licensing system that binds the user to the licensing
        /// key code. This is implemented by a dual licensing scheme:
        /// All developers or users who receive a registered license copy of ListLabel have
        /// to enter the (hexadecimal) key code to enable their projects in running mode.
        /// If you are still evaluating ListLabel you do not have to enter anything.
        /// </summary>
        /// The standard constructor uses the language defined in the application configuration file
        /// with configuration value "ListLabel Language". If not specified, the operating
        /// system language will be default.        
        public ListLabel()
        {
            Init(_language, null, true, null);
        }

        /// <summary>
        /// Initializes the ListLabel component.
        ///
        /// ListLabel is protected by a licensing system that binds the user to the licensing
        /// key code. This is implemented by a dual licensing scheme:
        /// All developers or users who receive a registered license copy of ListLabel have
        /// to enter the (hexadecimal) key code to enable their projects in running mode.
        /// If you are still evaluating ListLabel you do not have to enter anything.
        /// </summary>
        /// <param name="language">The language to use</param>
        public ListLabel(LlLanguage language)
        {
            Init(language, null, true, null);
        }

        /// <summary>
        /// Initializes the ListLabel component.
        ///
        /// ListLabel is protected by a licensing system that binds the user to the licensing
        /// key code. This is implemented by a dual licensing scheme:
        /// All developers or users who receive a registered license copy of ListLabel have
        /// to enter the (hexadecimal) key code to enable their projects in running mode.
        /// If you are still evaluating ListLabel you do not have to enter anything.
        /// </summary>
        /// <param name="language">The language to use</param>
        /// <param name="enableCallbacks">Indicates whether to enable callbacks</param>
        public ListLabel(LlLanguage language, bool enableCallbacks)
        {
            Init(language, null, enableCallbacks, null);
        }

        /// <summary>
        /// Initializes the ListLabel component.
        ///
        /// ListLabel is protected by a licensing system that binds the user to the licensing
        /// key code. This is implemented by a dual licensing scheme:
        /// All developers or users who receive a registered license copy of ListLabel have
        /// to enter the (hexadecimal) key code to enable their projects in running mode.
        /// If you are still evaluating ListLabel you do not have to enter anything.
        /// </summary>
        /// <param name = "language">The language to use</param>
        /// <param name="enableCallbacks">Indicates whether to enable callbacks</param>
        /// <param name="debugLogFilePath">
        /// The path to the log file to log debugging messages.
        ///
        /// Note: <see cref="Debug"/> must be set as well.
        /// </param>
        public ListLabel(LlLanguage language, bool enableCallbacks, string debugLogFilePath)
        {
            Init(language, null, enableCallbacks, debugLogFilePath);
        }

        /// <summary>
        /// Initializes the ListLabel component.
        ///
        /// ListLabel is protected by a licensing system that binds the user to the licensing
        /// key code. This is implemented by a dual licensing scheme:
        /// All developers or users who receive a registered license copy of ListLabel have
        /// to enter the (hexadecimal) key code to enable their projects in running mode.
        /// If you are still evaluating ListLabel you do not have to enter anything.
        /// </summary>
        /// <param name="culture">
        /// The culture to set ListLabel's language. ListLabel tries to use all available language resources for the given culture
        /// for the base language library (dialogs and error messages)
        ///
        /// <para />
        ///
        /// See <see cref="Init(LlLanguage, CultureInfo, bool, string)"/> for more detail.
        /// </param>
        /// <remarks>
        /// If you print a report in blocks (several calls to <see cref="Print"/>), you must not change
        /// the culture during the print phase.
        /// </remarks>
        public ListLabel(CultureInfo culture)
        {
            Init(LlLanguage.Default, culture, true, null);
        }

        /// <summary>
        /// Initializes the ListLabel component.
        ///
        /// ListLabel is protected by a licensing system that binds the user to the licensing
        /// key code. This is implemented by a dual licensing scheme:
        /// All developers or users who receive a registered license copy of ListLabel have
        /// to enter the (hexadecimal) key code to enable their projects in running mode.
        /// If you are still evaluating ListLabel you do not have to enter anything.
        /// </summary>
        /// <param name="culture">
        /// The culture to set ListLabel's language. ListLabel tries to use all available language resources for the given culture
        /// for the base language library (dialogs and error messages)
        ///
        /// <para />
        ///
        /// See <see cref="Init(LlLanguage, CultureInfo, bool, string)"/> for more detail.
        /// </param>
        /// <param name="enableCallbacks">
        /// Indicates whether to enable callbacks
        ///
        /// <para />
        ///
        /// See <see cref="Init(LlLanguage, CultureInfo, bool, string)"/> for more detail.
        /// </param>
        /// <remarks>
        /// If you print a report in blocks (several calls to <see cref="Print"/>), you must not change
        /// the culture during the print phase.
        /// </remarks>
        public ListLabel(CultureInfo culture, bool enableCallbacks)
        {
            Init(LlLanguage.Default, culture, enableCallbacks, null);
        }

        /// <summary>
        /// Initializes the ListLabel component.
        ///
        /// ListLabel is protected by a licensing system that binds the user to the licensing
        /// key code. This is implemented by a dual licensing scheme:
        /// All developers or users who receive a registered license copy of ListLabel have
        /// to enter the (hexadecimal) key code to enable their projects in running mode.
        /// If you are still evaluating ListLabel you do not have to enter anything.
        /// </summary>
        /// <param name="culture">
        /// The culture to set ListLabel's language. ListLabel tries to use all available language resources for the given culture
        /// for the base language library (dialogs and error messages)
        ///
        /// <para />
        ///
        /// See <see cref="Init(LlLanguage, CultureInfo, bool, string)"/> for more detail.
        /// </param>
        /// <param name="enableCallbacks">
        /// Indicates whether to enable callbacks
        ///
        /// <para />
        ///
        /// See <see cref="Init(LlLanguage, CultureInfo, bool, string)"/> for more detail.
        /// </param>
        /// <param name="debugLogFilePath">
        /// The path to the log file to log debugging messages.
        ///
        /// Note: <see cref="Debug"/> must be set as well.
        /// </param>
        /// <remarks>
        /// If you print a report in blocks (several calls to <see cref="Print"/>), you must not change
        /// the culture during the print phase.
        /// </remarks>
        public ListLabel(CultureInfo culture, bool enableCallbacks, string debugLogFilePath)
        {
            Init(LlLanguage.Default, culture, enableCallbacks, debugLogFilePath);
        }

        /// <summary>
        /// Initializes the ListLabel component.
        ///
        /// ListLabel is protected by a licensing system that binds the user to the licensing
        /// key code. This is implemented by a dual licensing scheme:
        /// All developers or users who receive a registered license copy of ListLabel have
        /// to enter the (hexadecimal) key code to enable their projects in running mode.
        /// If you are still evaluating ListLabel you do not have to enter anything.
        /// </summary>
        /// <param name="language">
        /// The language to use initially (Use Language to change this property at runtime)
        ///
        /// <para />
        ///
        /// See <see cref="Init(LlLanguage, CultureInfo, bool, string)"/> for more detail on the language ressources used.
        ///
        /// <para />
        ///
        /// If this parameter is <see cref="LlLanguage.Default"/> and <see cref="culture"/> not <c>null</c>,
        /// Language will default to <see cref="LlLanguage.Default"/>.
        /// </param>
        /// <param name="culture">
        /// The culture to set ListLabel's language. ListLabel tries to use all available language resources for the given culture
        /// for the base language library (dialogs and error messages)
        ///
        /// <para />
        ///
        /// As this only applies to ListLabel's messages and dialogs, it doesn't translate the user interface at all.
        /// The user interface in reports and label projects (Designer and Preview) are language indifferent.
        ///
        /// <para />
        ///
        /// If this parameter is not <c>null</c>, the language chosen by <see cref="culture"/> must be available, otherwise
        /// ListLabel's initialization will throw a System.InvalidOperationException.
        ///
        /// <para />
        ///
        /// If this parameter's language is not <see cref="LlLanguage.PortugueseBrazilian"/> and does not include a country
        /// code (e.g. en-US, de-DE), the culture will be determined automatically by taking the language specified and by
        /// adding a country code chosen by the following precedence:
        ///
        /// <list type="number">
        /// <item><see cref="CultureInfo.CurrentCulture"/></item>
        /// <item><see cref="CultureInfo.InstalledUICulture"/></item>
        /// </list>
        ///
        /// <para />
        ///
        /// If this parameter's language is <see cref="LlLanguage.PortugueseBrazilian"/>, the culture "pt-BR" is assumed.
        ///
        /// <para />
        ///
        /// If neither an exact match could be found nor could the culture be determined (see above),
        /// a System.InvalidOperationException will be thrown.
        ///
        /// <para />
        ///
        /// If both <paramref name="language"/> and <paramref name="culture"/> are not <c>null</c>, culture
        /// takes precedence and Language will be set to the chosen culture.
        /// </param>
        /// <param name="enableCallbacks">
        /// Indicates whether to enable callbacks
        ///
        /// <para />
        ///
        /// As ListLabel depends on an event/callback based processing model (e.g. <see cref="Print"/>,
        /// <see cref="Preview"/>) in most cases, output will not be produced, if this parameter is false.
        ///
        /// Only disable this, if you know what you're doing and plan to use ListLabel in another mode
        /// (like using <see cref="PreviewReader"/>).
        /// </param>
        /// <param name="debugLogFilePath">
        /// The path to the log file to log debugging messages.
        ///
        /// <para />
        ///
        /// Note: <see cref="Debug"/> must be set as well.
        ///
        /// <para />
        ///
        /// If this parameter is <c>null</c>, the configuration value "ListLabel DebugLogFilePath" is evaluated.
        /// If this configuration value is not found either, behaviour depends on which Debug options have been
        /// set:
        ///
        /// <list type="bullet">
        /// <item><term>Debug contains LlDebug.Enabled</term><description>ListLabel does log to System.Diagnostics.Debug.</description></item>
        /// <item><term>Debug contains LlDebug.Enabled AND LlDebug.LogToFile</term><description>ListLabel logs to System.Diagnostics.Debug and to listlabel.log in the application folder.</description></item>
        /// </list>
        /// </param>
        /// <exception cref="System.InvalidOperationException"><paramref cref="culture"/> is not <c>null</c>, but its language could not be found.</exception>
        /// <exception cref="System.InvalidOperationException"><paramref cref="culture"/> is <c>null</c> and a culture could not be determined for the given language.</exception>
        /// <remarks>
        /// If you print a report in blocks (several calls to <see cref="Print"/>), you must not change
        /// the culture during the print phase.
        /// </remarks>
        protected void Init(LlLanguage language, CultureInfo culture, bool enableCallbacks, string debugLogFilePath)
        {
            LlCore.LlDebugOutput(0, ">.NET: ListLabel()");

            // The id of the creating thread is recorded here because the core is bound to the
            // thread it was created on.
            _creatingThreadId = GetCurrentThreadId();

            _worker = new ListLabelPrintWorker(this);
            _exportOptions = new ListLabelExportOptions(this);

            // A core is created only when none exists yet. The native job can only be used from
            // the thread that created it.
            if (Core == null)
            {
                // By design our core class must be thread aware and only instance to the own thread. You cannot call
                // the native LlNew() function from a different thread, it doesn't work (internal null reference exceptions are raised if done).
                _core = new LlCore(this);
            }
            // Dictionary, project parameters and file extensions all depend on the core, so they
            // have to be created after it.
            Dictionary = new ListLabelDictionary(this);
            _projectParamaters = new ProjectParameters(Core);
            _fileExtensions = new FileExtensions(Core);

            // Debug starts off disabled and is switched on only by the configuration setting or by
            // the debugLogFilePath argument below.
            _debug = LlDebug.Disabled;
            // When the application configuration has no "ListLabel DebugLogFilePath" key, the
            // lookup returns null and the log path stays untouched.
            string configFilePath = System.Configuration.ConfigurationManager.AppSettings["ListLabel DebugLogFilePath"];
            if (configFilePath != null)
                Core.LlSetOptionString(LlOptionString.LogFilePath, configFilePath);

            string configEnableDebug = System.Configuration.ConfigurationManager.AppSettings["ListLabel EnableDebug"];
            // Only the exact string "1" turns debugging on. Values such as "true" are ignored.
            if (configEnableDebug != null && configEnableDebug == "1")
            {
                // Logging to a file is enabled only if the configuration also names a log path.
                if (configFilePath != null)
                    this.Debug = LlDebug.Enabled | LlDebug.LogToFile;
                else
                    this.Debug = LlDebug.Enabled;
            }

            // The configured language is consulted only when the caller passed Default. An
            // explicit language argument always wins.
            if (language == LlLanguage.Default)
            {
                string configLanguage = System.Configuration.ConfigurationManager.AppSettings["ListLabel Language"];
                if (configLanguage != null)
                {
                    try
                    {
                        // The enum name is parsed case-insensitively. A name that does not match
                        // any value falls back to Default instead of throwing.
                        language = (LlLanguage)Enum.Parse(typeof(LlLanguage), configLanguage, true);
                    }
                    catch (ArgumentException)
                    {
                        language = LlLanguage.Default;
                    }
                }
            }

            // An explicit path is applied after the configuration value, so it overrides that
            // value and forces logging to file.
            if (debugLogFilePath != null)
            {
                Core.LlSetOptionString(LlOptionString.LogFilePath, debugLogFilePath);
                this.Debug = LlDebug.Enabled | LlDebug.LogToFile;
            }

            // When a culture is given, the job is opened by LCID and _language is left unchanged,
            // so the culture takes precedence over the language argument.
            if (culture != null)
            {
                Core.LlJobOpenLCID(culture.LCID);
                Core.LlSetOption(LlOption.LCID, culture.LCID);
            }
            else
            {
                _language = language;
                Core.LlJobOpen((int)(language));
            }
            // The dialog mode is applied once the job is open, because UIStyle is set as a job
            // option.
            UpdateDlgboxMode();

            _enableCallbacks = enableCallbacks;
            if (_enableCallbacks)
            {
                // The delegate is kept in a field so the garbage collector does not collect it
                // while native code still holds the callback pointer.
                _callbackHandler = this.GeneralLlCallback;
                Core.LlSetNotificationCallback(_callbackHandler);
                // int.MaxValue sets every bit of the mask except the sign bit.
                Core.LlSetOption(LlOption.CallbackMask, int.MaxValue);
            }

            _designerFunctions = new DesignerFunctionCollection();
            _designerObjects = new DesignerObjectCollection();
            _designerActions = new DesignerActionCollection();

            // The property setters below run after the job is open, which lets each of them pass
            // its value on to the core.
            LicensingInfo = string.Empty;
            ProjectPassword = string.Empty;

            HelpAvailable = true;
            AutoMultipage = true;
            SpaceOptimization = true;
            VarsCaseSensitive = false;
            XlatVarNames = true;
            CreateInfo = true;
            AddVarsToFields = false;
            ConvertCRLF = true;
            DelayTableHeader = true;
            EMFResolution = 0;
            NewExpressions = LlNewExpressions.Formula;
            NoNoTableCheck = true;
            NoParameterCheck = false;
            SortVariables = true;
            StorageSystem = LlStorageSystem.SingleFile;
            SupportPageBreak = true;
            TableColoring = LlTableColoring.ListLabel;
            UseBarcodeSizes = false;
            UseHostprinter = false;
            InterCharSpacing = false;
            IncludeFontDescent = true;
            UseChartFields = false;
            EnableCallbacks = enableCallbacks;
            CheckUsedIdentifiers = true;
            Dialog3DText = LlDialog3DText.Texts_2D;
            CompressStorage = false;
            PreviewZoom = 100;
            TabStops = LlTabStop.Delete;
            DialogButtons = LlDialogBitmapButton.Without_Bitmaps;
            DialogFrame = LlDialogFrame.Standard;
            DialogMode = LlDialogMode.Office2003;
            NoPrintJobSupervision = false;
            IncrementalPreview = true;

            // The field is read back from the property at this point, after the core exists.
            _maxRTFVersion = MaxRTFVersion;

            UseHardwareCopiesForLabels = false;

            InplaceDesignerHandle = IntPtr.Zero;
            MaximumDataDefinitionRecursionDepth = 2;
            DrilldownAvailable = true;

            // This closing log line pairs with the opening ">.NET: ListLabel()" line.
            LlCore.LlDebugOutput(0, $"<.NET: ListLabel() -> Job {Core.Handle}");
        }

        /// <summary>
        /// Releases the unmanaged resources used by the ListLabel and optionally
        /// releases the managed resources.
        /// </summary>
        /// <remarks>
        /// Components created by this object will also be disposed.
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            // The indent arguments +1 and -1 bracket the Dispose log output. Core is read even if
            // the object has already been disposed.
            LlCore.LlDebugOutput(1, $">.NET: ListLabel.Dispose() Job {Core.Handle}");
            // Repeated Dispose calls only log and otherwise do nothing.
            if (!this._disposed)
            {
                if (disposing)
                {
                    LlCore.LlDebugOutput(0, ".NET: ListLabel.Dispose(): Disposing managed resources");
                    // The preview control is detached before the core is released so it stops
                    // using the job.
                    if (PreviewControl is ListLabelPreviewControl)
                        ((ListLabelPreviewControl)PreviewControl).Detach();
                    // Child objects are disposed before the core.
                    foreach (IDisposable child in this._childList)
                    {
                        child.Dispose();
                    }
                    LlCore.LlDebugOutput(0, ".NET: ListLabel.Dispose(): Disposing core object and closing job");
                    if (_core != null)
                        _core.Dispose();
                    foreach (string file in _filesToDelete)
                    {
                        try
                        {
                            // Files are deleted after the core is disposed, which may release
                            // handles the core still held on them.
                            System.IO.File.Delete(file);
                        }
                        catch (IOException)
                        {
                            //ignore this exception, in some cases several ListLabel are using one file, exception is thrown for each component except last file access
                        }
                    }
                    if (_worker != null)
                        _worker.Dispose();
                    base.Dispose(disposing);
                }

                this._disposed = true;
            }
            LlCore.LlDebugOutput(-1, "<.NET: ListLabel.Dispose(): Done");
        }

        /// <summary>
        /// Updates the LLXBASE environment variable. This way you can build your list & label designer extensions
        /// (functions and objects) directly in this list&label.NET application.
        /// </summary>
        protected internal void UpdateLLXBase()
        {
            // Any previous interface is cleared first, so that with no designer functions or
            // objects the option ends up as 0.
            RemoveLLXBase();

            if (_designerFunctions.Count > 0 || _designerObjects.Count > 0)
            {
                // The assembly must be loaded in the list&label.NET assembly. LLXBASE contains a pointer to the
                // IUnknown COM interface in this case.
                IntPtr ptr = Marshal.GetIUnknownForObject(this);

                // This ptr must be the same used for LlDefineFunctionEx.
                // Do not call LlDefineFunctionEx from C++/Delphi or other environments because then
                // the LLXBASE environment variable will have a different content.
                Core.LlSetOption(LlOption.LLXInterface, ptr);
                // Release balances the reference taken by GetIUnknownForObject. The pointer passed
                // to the core is therefore not counted as a reference held by the core.
                Marshal.Release(ptr);
            }
        }

        /// <summary>
        /// Remove LLXBase environment variable. This ensures that you don't have old functions and objects
        /// defined in your designer any more.
        /// </summary>
        protected internal void RemoveLLXBase()
        {
            Core.LlSetOption(LlOption.LLXInterface, 0);
        }

        protected internal void CleanUpAfterPrint()
        {
            foreach (DesignerObject designerObject in this.DesignerObjects)
            {
                // Only clones created on the calling thread are released, so this has to be called
                // on the thread that printed.
                designerObject.DisposeAllClonesForCurrentThread();
            }
        }

        internal void AddToChildList(IDisposable child)
        {
            this._childList.Add(child);
        }

        /// <summary>
        /// Converts a standard day time object to a time value business applications
        /// and reports know usually.
        ///
        /// The difference between a standard date time object and a julian date is that
        /// the time information is not stored as some kind of tick count but as elapsed time
        /// of a day in total.
        /// Relational databases store time information this way since it's more realistic.
        /// </summary>
        /// <param name = "myDate">Date to be converted to a julian value</param>
        ///
        /// <returns>The julian time representation of a given <c>.NET</c> date time value</returns>
        protected static double DateToJulian(DateTime myDate)
        {
            // The zero point is 30 Dec 1899, so 31 Dec 1899 gives 1.0 and 1 Jan 1900 gives 2.0.
            // Any change to this date shifts every converted value by whole days.
            DateTime myZeroDate = new DateTime(1899, 12, 30, 0, 0, 0);
            DateTime myDate2 = new DateTime(myDate.Year, myDate.Month, myDate.Day, 0, 0, 0);
            TimeSpan myDiffDays = myDate2 - myZeroDate;
            // The time of day becomes a fraction of one day. For example, 2 Jan 1900 at 18:00 is 3
            // whole days plus 64800 / 86400 = 0.75, which gives 3.75.
            TimeSpan myDiffTime = myDate - myDate2;
            // The fraction is computed from seconds, so any part of a second smaller than what a
            // double can hold is lost in rounding.
            return myDiffDays.TotalDays + myDiffTime.TotalSeconds / (24 * 3600);
        }

        /// <summary>
        /// Converts a numeric date in the form DDMMYYYY to a date time value.
        /// </summary>
        /// <param name = "myDate">Date in the form DDMMYYYY</param>
        ///
        /// <returns>The corresponding <c>.NET</c> date time value</returns>
        protected static DateTime JulianToDate(double myDate)
        {
            // The value is expected to be a whole number in DDMMYYYY form. The format pads it to
            // eight digits, so 1052024 becomes "01052024" and maps to 1 May 2024.
            string temp = myDate.ToString("00000000");

            // Day is taken from characters 0-1, month from 2-3 and year from 4-7. A fractional
            // input is rounded by the format string. An input with more than eight digits shifts
            // every field. An impossible day or month makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            DateTime myResultDate = new DateTime(int.Parse(temp.Substring(4, 4)), int.Parse(temp.Substring(2, 2)), int.Parse(temp.Substring(0, 2)));
            return myResultDate;
        }

        /// <summary>
        /// Sets the mode used by all list&label dialogs.
        /// </summary>
        protected void UpdateDlgboxMode()
        {
            int uiStyle;
            // Office2013 and Office2010 both send base mode 10 and are told apart only by the
            // UIStyle option. Every other mode sends its own enum value as the base and uses
            // UIStyle 0.
            int dialogBoxMode = 10;
            switch (_dialogMode)
            {
                case LlDialogMode.Office2013:
                    uiStyle = 2;
                    break;
                case LlDialogMode.Office2010:
                    uiStyle = 1;
                    break;
                default:
                    uiStyle = 0;
                    dialogBoxMode = (int)_dialogMode;
                    break;
            }
            // Frame, 3D text and button flags are ORed onto the base mode. They must occupy bits
            // that do not overlap the base value, or the combined number would be misread.
            dialogBoxMode = dialogBoxMode | (int)_dialogFrame | (int)_dialog3DText | (int)_dialogButtons;
            // This call is static and so applies to the process rather than to this job. The
            // UIStyle option below is set per job on this thread's core.
            LlCore.LlSetDlgboxMode(dialogBoxMode);
            Core.LlSetOption(LlOption.UIStyle, uiStyle);
        }

        /// <summary>
        /// Gets the HIWORD of a given 32bit integer.
        /// </summary>
        /// <param name="Value">The 32bit integer.</param>
        /// <returns></returns>
        private static int GetHIWORD(int Value)
        {
            // The shift is arithmetic, so a negative input drags sign bits in from the left. The
            // mask keeps only the upper 16 bits, which makes the result always fall in 0..65535.
            return ((Value >> 16) & 0xFFFF);
        }

        /// <summary>
        /// Gets the LOWORD of a given 32bit integer.
        /// </summary>
        /// <param name="Value">The 32bit integer.</param>
        /// <returns></returns>
        private static int GetLOWORD(int Value)
        {
            return (Value & 0xFFFF);
        }

        /// <summary>
        /// Gets a value that indicates whether the process is running in a web application or not.
        /// </summary>
        protected static bool IsRunningInWebApp()
        {
            return false;
        }

        /// <summary>
        /// Verifies the project type of a given project flag.
        /// </summary>
        /// <param name="projectFlag">The project flag.</param>
        /// <param name="projectFlagToCheck">The project flag to check.</param>
        /// <returns></returns>
        private static bool VerifyProjectType(LlProject projectFlag, LlProject projectFlagToCheck)
        {
            // Only the bits in TemplateMask are compared, so any other flags set on projectFlag do
            // not affect the result.
            return ((projectFlag & LlProject.TemplateMask) == projectFlagToCheck);
        }
    }
}
