namespace evrilix.ListLabel19 {

/// <summary>
/// Values are sparse and listed out of numeric order. Each number is fixed, so new members need an
/// unused value, not the next one in order.
/// </summary>
public enum LlOption {
        
        /// <summary>
        /// Browsable(false) hides a member from property grids, and EditorBrowsable.Never hides it
        /// from IntelliSense. The value stays usable from code.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        NewExpressions = 0,
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        OnlyOneTable = 1,
        
        TableColoring = 2,
        
        SuperVisor = 3,
        
        Units = 4,
        
        TabStops = 5,
        
        CallbackMask = 6,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        CallbackParameter = 7,
        
        HelpAvailable = 8,
        
        SortVariables = 9,
        
        SupportPagebreak = 10,
        
        ShowPredefinedVariables = 11,
        
        UseHostprinter = 13,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        ExtendedEvaluation = 14,
        
        TabRepresentationCode = 15,
        
        Metric = 18,
        
        AddVarsToFields = 19,
        
        /// <summary>
        /// Obsolete makes every use of this member raise a compiler warning.
        /// </summary>
        [System.Obsolete("This value is not used anymore")]
        MultipleTableLines = 20,
        
        ConvertCRLF = 21,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        Wizard_FileNew = 22,
        
        ReturnRepresentationCode = 23,
        
        Preview_Zoom_Percent = 25,
        
        Preview_RectLeft = 26,
        
        Preview_RectTop = 27,
        
        Preview_RectWidth = 28,
        
        Preview_RectHeight = 29,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        StorageSystem = 30,
        
        CompressStorage = 31,
        
        NoParameterCheck = 32,
        
        NoNoTableCheck = 33,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        DrawFooterLineOnPrint = 34,
        
        Preview_Zoom_Left = 35,
        
        Preview_Zoom_Top = 36,
        
        Preview_Zoom_Width = 37,
        
        Preview_Zoom_Height = 38,
        
        SpaceOptimization = 40,
        
        Realtime = 41,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        AutoMultiPage = 42,
        
        UseBarcodeSizes = 43,
        
        MaxRtfVersion = 44,
        
        VarsCaseSensitive = 46,
        
        DelayTableHeader = 47,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Obsolete("This value is not used anymore")]
        [System.ComponentModel.Browsable(false)]
        OpenFileDialog_Explorer = 48,
        
        EmfResolution = 49,
        
        SetCreationInfo = 50,
        
        XlatVarnames = 51,
        
        PhantomspaceRepresentationCode = 54,
        
        LockNextCharRepresentationCode = 55,
        
        ExpressionSeparatorRepresentationCode = 56,
        
        DefaultPrinterInstalled = 57,
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        NoFooterPagewrap = 59,
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        ImmediateLastpage = 64,
        
        LCID = 65,
        
        TextquoteRepresentationCode = 66,
        
        DefaultDefaultFont = 69,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        Codepage = 70,
        
        ForceFontCharset = 71,
        
        CompressRtf = 72,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        AllowLlxExporters = 74,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        Supports_PRNOPSTR_Export = 75,
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        DebugFlag = 76,
        
        SkipReturnAtEndOfRtf = 77,
        
        InterCharSpacing = 78,
        
        IncludeFontDescent = 79,
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        ResolutioncompatibleTo9x = 80,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        UseChartFields = 81,
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        OpenFileDialog_NoPlacesBar = 82,
        
        SketchColorDepth = 83,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        LLXInterface = 53,
        
        UIStyle = 99,
        
        NoFileVersionUpgradeWarning = 100,
        
        ScalableFontsOnly = 67,
        
        NoPrintJobSupervision = 106,
        
        ProhibitUserInteraction = 109,
        
        EscClosesPreview = 102,
        
        IncrementalPreview = 135,
        
        NoPrinterPathCheck = 137,
        
        SupportHugeStorageFileSystem = 138,
        
        CalcSumVarsOnPartialLines = 107,
        
        NoAutoPropertyCorrection = 139,
        
        DesignerPreviewParameter = 141,
        
        DesignerExportParameter = 143,
        
        /// <summary>
        /// Reserved has the same value as SketchColorDepth (83). The same switch and ToString
        /// limits apply.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        Reserved = 83,
        
        DesignerPrintSingleThreaded = 144,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        DrillDownParameter = 162,
        
        RoundingStrategy = 163,
        
        CalcSumVarsOnInvisibleLines = 58,
        
        RibbonDefaultEnabledState = 217,
        
        AllowCombinedCollectingOfDataForCollectionControls = 222,
        
        SuppressLoadErrorMessages = 223,
        
        ReportParameterJobParameter = 234,
        
        ExpandableRegionsJobParameter = 235,
        
        InteractiveSortingJobParameter = 237,
    }

/// <summary>
/// File-extension members use 0 to 8 and descriptions use 29 to 32, so the numbers do not follow
/// the listing order.
/// </summary>
public enum LlOptionString {
        
        LLXPathList = 12,
        
        ShortDateFormat = 13,
        
        Decimal = 14,
        
        Thousand = 15,
        
        Currency = 16,
        
        Exports_Available = 17,
        
        Exports_Allowed = 18,
        
        DefaultDefaultFont = 19,
        
        ExportFileList = 20,
        
        MailTo = 24,
        
        MailTo_CC = 25,
        
        MailTo_BCC = 26,
        
        MailTo_Subject = 27,
        
        SaveAs_Path = 28,
        
        Label_ProjectDescription = 29,
        
        Label_ProjectFileExtension = 0,
        
        Label_SketchFileExtension = 1,
        
        Label_PrinterSettingsFileExtension = 2,
        
        Card_ProjectDescription = 30,
        
        Card_ProjectFileExtension = 3,
        
        Card_SketchFileExtension = 4,
        
        Card_PrinterSettingsFileExtension = 5,
        
        List_ProjectDescription = 31,
        
        List_ProjectFileExtension = 6,
        
        List_SketchFileExtension = 7,
        
        List_PrinterSettingsFileExtension = 8,
        
        LlFile_Description = 32,
        
        LogFilePath = 43,
        
        LicensingInfo = 44,
        
        ProjectPassword = 33,
        
        PreviewFileName = 46,
        
        ExportsAllowedInPreview = 47,
        
        HelpFileName = 48,
        
        NullValue = 49,
        
        Fax_RecipName = 34,
        
        Fax_RecipNumber = 35,
        
        Fax_QueueName = 36,
        
        Fax_SenderName = 37,
        
        Fax_SenderCompany = 38,
        
        Fax_SenderDept = 39,
        
        OriginalProjectFileName = 51,
        
        DefaultDesignScheme = 63,
    }

public enum LlOrientation {
        
        Portrait = 1,
        
        Landscape = 2,
    }

/// <summary>
/// C# structs default to sequential layout, so the field order here is the native order. bool
/// marshals as a 4-byte BOOL.
/// </summary>
public struct LlPage {
        
        public int nSize;
        
        public bool bDesignerPreview;
        
        public bool bPreDraw;
        
        public System.IntPtr hRefDC;
        
        public System.IntPtr hPaintDC;
    }

public enum LlParamType {
        
        /// <summary>
        /// 63 = 1 | 2 | 4 | 8 | 16 | 32, the OR of every other member. A new type bit must also be
        /// added here.
        /// </summary>
        All = 63,
        
        Double = 1,
        
        Date = 2,
        
        String = 4,
        
        Bool = 8,
        
        Drawing = 16,
        
        Barcode = 32,
    }

public enum LlPreviewControlCloseMode {
        
        DeleteFile = 0,
        
        KeepFile = 1,
    }

/// <summary>
/// Field order and types fix the native layout, so fields must not be reordered, retyped or
/// removed. CharSet.Unicode makes the string field UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlPrintJobInfo
{
    
    /// int
    public int nSize;
	
    /// int
    public int hJob;
	
    /// TCHAR[80]
    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=80)]
    public string sDeviceName;
	
    /// int
    public int nJobID;
	
    /// int
    public int nJobStatus;
}

/// <summary>
/// The values are single bits, but the enum has no Flags attribute, so ToString on a combined value
/// prints the number instead of the names.
/// </summary>
public enum LlPrintMode {
        
        Normal = 256,
        
        Preview = 512,
        
        /// <summary>
        /// 512 | 1 = 513, so this value contains the Preview bit. A test like (mode &amp; Preview)
        /// != 0 is also true for PreviewControl.
        /// </summary>
        PreviewControl = Preview | 1,
        
        File = 1024,
        
        Export = 2048,
        
        /// <summary>
        /// 2 &lt;&lt; 11 = 4096 and 2 &lt;&lt; 12 = 8192, the next free bits after Export (2048).
        /// They can be OR-ed onto one of the base modes.
        /// </summary>
        MultipleJobs = 2 << 11,
        
        KeepJob = 2 << 12,
    }

public enum LlPrintOption {
        
        Copies = 0,
        
        StartPage = 1,
        
        /// <summary>
        /// Page and StartPage share the value 1. A switch cannot list both, and ToString may return
        /// either name.
        /// </summary>
        Page = 1,
        
        Offset = 2,
        
        Copies_Supported = 3,
        
        Units = 4,
        
        FirstPage = 5,
        
        LastPage = 6,
        
        JobPages = 7,
        
        PrintOrder = 8,
        
        PrintOrder_Printer1 = 9,
        
        PrintOrder_Printer2 = 10,
        
        DefaultPrinterInstalled = 11,
        
        Dialog_DestinationMask = 12,
        
        Dialog_Destination = 13,
        
        Dialog_OnlyPrinterCopies = 14,
        
        UseMemoryMetafile = 22,
        
        PageIndex = 18,
    }

public enum LlPrintOptionString {
        
        Destination_Filename = 0,
        
        ExportDescription = 1,
        
        Export = 2,
        
        PrintJobname = 3,
        
        PageRanges = 10,
        
        IssueRanges = 11,
    }

/// <summary>
/// Sequential Unicode layout, where the field order is the native order. By default each bool
/// marshals as a 4-byte BOOL and nOrientation as 2 bytes. Changing either type shifts every later
/// field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlPrinter {
        
        public int nSize;
        
        public bool bFirst;
        
        public int nCmd;
        
        public int hWnd;
        
        public int hDC;
        
        public short nOrientation;
        
        public bool bPhysPage;
        
        /// <summary>
        /// nBufSize goes with pszBuffer. It describes the memory the pointer refers to, which this
        /// struct does not own.
        /// </summary>
        public int nBufSize;
        
        public System.IntPtr pszBuffer;
        
        public int nUniqueNumber;
        
        public int nUniqueNumberCompare;
        
        public int nPaperFormat;
        
        public int xPaperSize;
        
        public int yPaperSize;
    }

public enum LlPrinterCmnd {
        
        CreateDC = 1,
        
        DeleteDC = 2,
        
        SetOrientation = 3,
        
        GetOrientation = 4,
        
        Edit = 5,
        
        GetDevicename = 6,
        
        GetDrivername = 7,
        
        GetPortname = 8,
        
        ResetDC = 9,
        
        ComparePrinter = 10,
        
        GetPhysicalPage = 11,
        
        SetPhysicalPage = 12,
    }

public enum LlPrinterConfiguration {
        
        Save = 1,
        
        Restore = 2,
    }

public enum LlPrinterIndex {
        
        /// <summary>
        /// -1 selects every page. 0 and 1 are page kinds, and 100 upward number regions
        /// consecutively, so region n is 99 + n.
        /// </summary>
        AllPages = -1,
        
        FirstPage = 0,
        
        FollowingPages = 1,
        
        FirstRegion = 100,
        
        SecondRegion = 101,
        
        ThirdRegion = 102,
        
        FourthRegion = 103,
        
        FifthRegion = 104,
        
        /// <summary>
        /// SixthRefion and EigthRegion keep their spelling. Code refers to these exact names.
        /// </summary>
        SixthRefion = 105,
        
        SeventhRegion = 106,
        
        EigthRegion = 107,
        
        NinthRegion = 108,
        
        TenthRegion = 109,
    }

public enum LlPrintorder {
        
        Horizontal_LTRB = 0,
        
        Vertical_LTRB = 1,
        
        Horizontal_RBLT = 2,
        
        Vertical_RBLT = 3,
    }

public enum LlProject {
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        Unknown = -1,
        
        Label = 1,
        
        List = 2,
        
        Card = 3,

        /// <summary>
        /// 1 &lt;&lt; 15 = 32768 and 2 &lt;&lt; 10 = 2048, both above the low values used by Label,
        /// List and Card (1 to 3). They can be OR-ed onto a project type.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        FileAlsoNew = 1 << 15,
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        NoNameInTitle = 2 << 10,
    }

public enum LlProjectParameter {
        
        FaxQueue = 0,
        
        FaxRecipNumber = 1,
        
        FaxRecipName = 2,
        
        FaxSenderName = 3,
        
        FaxSenderCompany = 4,
        
        FaxSenderDepartment = 5,
        
        FaxSenderBillingCode = 6,
        
        MailTo = 7,
        
        MailCC = 8,
        
        MailBCC = 9,
        
        MailFrom = 10,
        
        MailReplyTo = 11,
        
        MailSubject = 12,
        
        MinPageCount = 13,
        
        ProjectDescription = 14,
        
        SlideShowXformID = 15,
        
        ActiveLayout = 16,
        
        IssueCount = 17,
        
        SingleFileDrilldown = 18,
        
        PageCondition = 19,
        
        PrintJobLanguage = 20,
        
        SortOrderID = 21,
        
        SaveAsFormat = 22,
        
        SaveAsFilename = 23,
        
        SaveAsShowDialog = 24,
        
        SaveAsNoSaveQuery = 25,
    }

/// <summary>
/// These values are listed out of numeric order. Each category is a distinct low bit that matches
/// LlProjectParameterFlag.
/// </summary>
public enum LlProjectParameterCategory {
        
        User = 0,
        
        Mail = 2,
        
        Fax = 1,
        
        Internal = 4,
    }

/// <summary>
/// Public, Formula, Global and User are all 0. HasFlag with any of them is always true, so test for
/// these by checking that the matching nonzero bit is absent.
/// </summary>
[System.FlagsAttribute()]
    public enum LlProjectParameterFlag {
        
        Public = 0,
        
        /// <summary>
        /// Bits 30, 29 and 28 match LlProjectParameterVisibility, LlProjectParameterType and
        /// LlProjectParameterScope. Values of those enums can be cast and OR-ed in here. Keep the
        /// two sets in sync.
        /// </summary>
        Private = 1 << 30,
        
        Formula = 0,
        
        Value = 1 << 29,
        
        Global = 0,
        
        Local = 1 << 28,
        
        User = 0,
        
        /// <summary>
        /// Fax 1, Mail 2 and Internal 4 equal the LlProjectParameterCategory values and sit in the
        /// low bits, clear of bits 16 and 28 to 30.
        /// </summary>
        Fax = 1,
        
        Mail = 2,
        
        /// <summary>
        /// 1 &lt;&lt; 16 = 65536.
        /// </summary>
        SaveDefault = 1 << 16,
        
        Internal = 4,
    }

public enum LlProjectParameterScope {
        
        Local = 1 << 28,
        
        Global = 0,
    }

public enum LlProjectParameterType {
        
        Value = 1 << 29,
        
        Formula = 0,
    }

public enum LlProjectParameterVisibility {
        
        Private = 1 << 30,
        
        Public = 0,
    }

/// <summary>
/// Same first five fields as LlPage followed by rcPaint. Keep the shared prefix identical if either
/// struct changes.
/// </summary>
public struct LlProjectStruct {
        
        public int nSize;
        
        public bool bDesignerPreview;
        
        public bool bPreDraw;
        
        public System.IntPtr hRefDC;
        
        public System.IntPtr hPaintDC;
        
        public RECT rcPaint;
    }

public enum LlRTFContentMode {
        
        Raw = 0,
        
        Evaluated = 1,
    }

public enum LlRTFEditorAction {
        
        Boldface = 142,
        
        Italic = 143,
        
        Underline = 144,
        
        Strikeout = 145,
        
        Superscript = 151,
        
        Subscript = 152,
        
        AlignLeft = 146,
        
        AlignCenter = 148,
        
        AlignRight = 147,
        
        AlignJustify = 169,
        
        Color = 150,
        
        IncrementOffset = 153,
        
        DecrementOffset = 154,
        
        LineSpacing = 170,
        
        Enumeration = 149,
        
        Paste = 81,
        
        Undo = 82,
        
        Redo = 172,
        
        FormulaWizard = 168,
        
        InsertOLEObject = 268,
        
        WYSIWYG = 67,
    }

public enum LlRTFPrintState {
        
        Pending = 0,
        
        Finished = 1,
    }

public enum LlRTFTextMode {
        
        RTF = 0,
        
        Plain = 1,
    }

[System.FlagsAttribute()]
    public enum LlSetPrinterInPrinterFileModes {
        
        Standard = 0,
        
        /// <summary>
        /// 32768 = 1 &lt;&lt; 15, a single bit. Standard (0) means no bit is set.
        /// </summary>
        ForceDefaultValues = 32768,
    }

/// <summary>
/// If a delegate of this type is handed to native code, a managed reference must be held for as
/// long as the native side may call it. Otherwise the garbage collector can collect it.
/// </summary>
public delegate int LlStgsysCallbackHandler(short nMsg, System.IntPtr lParam, System.IntPtr lUserParam);

public enum LlStgsysOption {
        
        Has16BitPages = 200,
        
        BoxType = 201,
        
        Units = 203,
        
        PrinterCount = 204,
        
        IsStorage = 205,
        
        EmfResolution = 206,
        
        PageNumber = 0,
        
        Copies = 1,
        
        Orientation = 2,
        
        PhysicalPage = 3,
        
        Printer_PixelsOffset_X = 4,
        
        Printer_PixelsOffset_Y = 5,
        
        Printer_Pixels_X = 6,
        
        Printer_Pixels_Y = 7,
        
        Printer_PhysicalPages_X = 8,
        
        Printer_PhysicalPages_Y = 9,
        
        Printer_PixelsPerInch_X = 10,
        
        Printer_PixelsPerInch_Y = 11,
        
        PrinterIndex = 12,
        
        ProjectName = 100,
        
        JobName = 101,
        
        PrinterName = 121,
        
        /// <summary>
        /// PrinterName and PrinterDevice are both 121, so they are interchangeable when passed and
        /// cannot be told apart on return.
        /// </summary>
        PrinterDevice = 121,
        
        PrinterPort = 104,
        
        UserValue = 105,
        
        Creation = 106,
        
        Creation_Application = 107,
        
        Creation_Dll = 108,
        
        Creation_User = 109,
        
        GetDevmode = 122,
    }

[System.FlagsAttribute()]
    public enum LlStgsysPrintFlag {
        
        Empty = 0,
        
        Fit = 1,
        
        StackedCopies = 2,
        
        TryPrinterCopies = 4,
        
        Meter = 0x10,
        
        AbortTableMeter = 0x20,
        
        /// <summary>
        /// 0x70 covers bits 0x10, 0x20 and 0x40. Meter and AbortTableMeter fall inside it, so
        /// (flags &amp; MeterMask) isolates the meter setting.
        /// </summary>
        MeterMask = 0x70,
        
        UseDefPrinterIfNull = 128,
        
        /// <summary>
        /// 8 fills the bit between TryPrinterCopies (4) and Meter (0x10), so it does not overlap
        /// the mask.
        /// </summary>
        ShowDialog = 8,
    }

public enum LlStorageSystem {
        
        MultipleFiles = 0,
        
        SingleFile = 1,
    }

public enum LlTabStop {
        
        Delete = 0,
        
        Expand = 1,
    }

public enum LlTableColoring {
        
        ListLabel = 0,
        
        Program = 1,
        
        DontCare = 2,
    }

/// <summary>
/// Unicode CharSet makes pszContents marshal as a pointer to a UTF-16 string, not an inline buffer.
/// Field order defines the native layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlTableField {
        
        public int nSize;
        
        public int nType;
        
        public System.IntPtr hRefDC;
        
        public System.IntPtr hPaintDC;
        
        public RECT rcPaint;
        
        public int nLineDef;
        
        public int nIndex;
        
        public RECT rcSpacing;
        
        public string pszContents;
    }

/// <summary>
/// The values match LlTableLineType one for one, so casts between the two enums keep their meaning.
/// </summary>
public enum LlTableFieldType {
        
        Header = 0,
        
        Body = 1,
        
        Footer = 2,
        
        Fill = 3,
        
        GroupHeader = 4,
        
        GroupFooter = 5,
    }

/// <summary>
/// Field order forms the layout passed to native code. The first four fields follow the same
/// pattern as LlTableField.
/// </summary>
public struct LlTableLine {
        public int nSize;
        public int nType;
        public System.IntPtr hRefDC;
        public System.IntPtr hPaintDC;
        public RECT rcPaint;
        public int nPageLine;
        public int nLine;
        public int nLineDef;
        public bool bZebra;
        public RECT rcSpacing;
    }

public enum LlTableLineType {
        
        Header = 0,
        
        Body = 1,
        
        Footer = 2,
        
        Fill = 3,
        
        GroupHeader = 4,
        
        GroupFooter = 5,
    }

/// <summary>
/// Flags with None = 0, so new options must be further single bits.
/// </summary>
[System.FlagsAttribute()]
    public enum LlTableOptions {
        
        None = 0,
        
        SupportsAdvancedSorting = 1,
    }

public enum LlTiffCompressionType {
        
        None = 0,
        
        CCITTRLE = 1,
        
        CCITT3 = 2,
        
        CCITT4 = 3,
        
        JPEG = 4,
        
        ZIP = 5,
        
        LZW = 6,
    }

public struct LlToolbar {
        
        public int nSize;
        
        public System.IntPtr hWnd;
        
        public int nType;
        
        public System.IntPtr hMenu;
        
        public int nParam;
    }

/// <summary>
/// The members have implicit values 0, 1, 2. Inserting a member before the end renumbers the ones
/// after it.
/// </summary>
public enum LlUIStyle {

        Standard = 0,

        OfficeXP,
	
        Office2003,
    }

/// <summary>
/// The numbers do not follow unit size, for example 1/10 mm is 0 and 1/1000 mm is 6. Never renumber
/// by order, because each value is fixed.
/// </summary>
public enum LlUnits {
        
        Millimeter_1_1000 = 6,
        
        Millimeter_1_100 = 5,
        
        Millimeter_1_10 = 0,
        
        Inch_1_100 = 1,
        
        Inch_1_1000 = 2,
        
        SysDefault = 3,
        
        SysDefaultLoRes = 4,
        
        SysDefaultHiRes = 7,
    }

public enum LlVersion {
        
        Major = 1,
        
        Minor = 2,
        
        SerialNumber_LO = 3,
        
        SerialNumber_HI = 4,
        
        OEM_Number = 5,
    }

public enum LlViewerAction {

        FirstPage = 102,

        LastPage = 103,

        PreviousPage = 104,

        NextPage = 105,

        ZoomTimes2 = 100,

        ZoomRevert = 101,

        ZoomFit = 108,

        PrintPage = 112,

        PrintPagerange = 113,

        SendTo = 115,

        SaveAs = 116,

        Fax = 117,

        Exit = 114,

        PageCombo = 124,

        ZoomCombo = 125,

        SlideshowMode = 126,

        MouseModeZoom = 127,

        MouseModeMove = 128,

        SearchTextEdit = 121,

        Search = 118,

        SearchNext = 119,

        SearchOptions = 122,
    }

public enum LlViewerButtonState {
        
        Enabled = 1,
        
        Disabled = 2,
        
        /// <summary>
        /// -1 lies outside the positive Enabled/Disabled range, so code that treats state as a
        /// positive index must special-case it.
        /// </summary>
        Hidden = -1,
    }

public enum LlZoomMode {
        
        Factor = 0,
        
        Percentage = 1,
    }

public enum LlZoomPredefined {
        
        /// <summary>
        /// PageWidth is negative, which keeps it apart from CompletePage and from ordinary
        /// percentage values.
        /// </summary>
        PageWidth = -100,
        
        CompletePage = 100,
    }

/// <summary>
/// DeviceResulutionY is spelled as it stands. Renaming it breaks callers that refer to the name,
/// while the value 9 stays the same.
/// </summary>
internal enum LlxObjectOptions {
        
        Language = 1,

        Debug = 2,
	
        CatchWidth = 3,
	
        UsableInCell = 4,
	
        UsableAsObject = 5,
	
        Placement = 6,
	
        HLibrary = 7,
	
        DeviceResolutionX = 8,
	
        DeviceResulutionY = 9,
	
        IsChartingObject = 10,
	
        HelpID = 11,
	
        AutoSortAXIS = 12,
	
        PrinterDC = 13,
	
        ChangesDC = 14,
	
        WantsExportFormat = 25,
	
        UsableInStaticCell = 26,
	
        SupportsVarsize = 18,
	
        HasNoDialog = 28,
    }

/// <summary>
/// The values are distinct powers of two, but without a Flags attribute, ToString will not name
/// combined values.
/// </summary>
public enum LsMailConfigurationFlags {

		Global = 1,
	
        User = 2,
	
        Provider = 4,
    }

public delegate void ModifyMenuHandler(object sender, ModifyMenuEventArgs e);
}
