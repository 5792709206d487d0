/*
 * Declares the managed side of a native reporting engine's interface: event handler delegates,
 * enums of option, message and command codes, and sequential-layout structs that mirror native
 * records. None of these types holds state or runs logic except RECT, whose two explicit
 * conversion operators translate to and from System.Drawing.Rectangle. Several enums are meant to
 * be ORed together, so their members sit in separate bit ranges: field and barcode types, print
 * modes, project flags, dialog modes and project parameter flags. Every Ll-prefixed struct begins
 * with an int nSize. Structs without a MarshalAs string buffer marshal their strings as pointers
 * to UTF-16 text.
 */
namespace evrilix.ListLabel19 {

/// <summary>
/// Like the other handler delegates here, it takes the sender and a typed event-args object. Only
/// DefinePrintOptionsHandler and FailsFilterHandler take the plain System.EventArgs instead.
/// </summary>
public delegate void AutoDefineDataItemHandler(object sender, AutoDefineDataItemEventArgs e);

public delegate void AutoDefineElementHandler(object sender, AutoDefineElementEventArgs e);

public delegate void AutoDefineNewLineHandler(object sender, AutoDefineNewLineEventArgs e);

public delegate void AutoDefineNewPageHandler(object sender, AutoDefineNewPageEventArgs e);

/// <summary>
/// The three ChangeDCProperties delegates each have their own event-args type, so a single method
/// cannot be attached to more than one of them.
/// </summary>
public delegate void ChangeDCPropertiesCreateHandler(object sender, ChangeDCPropertiesCreateEventArgs e);

public delegate void ChangeDCPropertiesDocHandler(object sender, ChangeDCPropertiesDocEventArgs e);

public delegate void ChangeDCPropertiesPageHandler(object sender, ChangeDCPropertiesPageEventArgs e);

public delegate void CheckFunctionSyntaxHandler(object sender, CheckFunctionSyntaxEventArgs e);

public delegate void CreateDesignerObjectHandler(object sender, CreateDesignerObjectEventArgs e);

/// <summary>
/// Sequential Unicode layout; the field order is the native order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public class DEVMODE {
        
        /// <summary>
        /// DEVMODE is a class, so a variable holds a reference, and passing it to a native call
        /// sends a pointer without ref. ByValTStr with SizeConst 32 stores the name inline as 32
        /// UTF-16 chars (64 bytes). Because a terminating null is kept, at most 31 characters
        /// survive marshaling.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=32)]
        public string dmDeviceName;
        
        /// <summary>
        /// The four shorts from here to dmDriverExtra take offsets 64 to 71, directly after the
        /// 64-byte device name.
        /// </summary>
        public short dmSpecVersion;
        
        public short dmDriverVersion;
        
        /// <summary>
        /// Marshal.SizeOf(typeof(DEVMODE)) gives this layout's size. Summed from the fields and
        /// their offsets it comes to 188 bytes.
        /// </summary>
        public short dmSize;
        
        public short dmDriverExtra;
        
        /// <summary>
        /// dmFields is the only int before the form name. It falls at offset 72, which is already
        /// 4-aligned, so no padding comes before it.
        /// </summary>
        public int dmFields;
        
        /// <summary>
        /// From dmOrientation through dmCollate, thirteen shorts fill offsets 76 to 101 with no
        /// gaps.
        /// </summary>
        public short dmOrientation;
        
        public short dmPaperSize;
        
        public short dmPaperLength;
        
        public short dmPaperWidth;
        
        public short dmScale;
        
        public short dmCopies;
        
        public short dmDefaultSource;
        
        public short dmPrintQuality;
        
        public short dmColor;
        
        public short dmDuplex;
        
        public short dmYResolution;
        
        public short dmTTOption;
        
        public short dmCollate;
        
        /// <summary>
        /// The form name starts at offset 102 and has the same 32-char inline buffer and
        /// 31-character limit as dmDeviceName.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=32)]
        public string dmFormName;
        
        /// <summary>
        /// dmLogPixels is at offset 166. The int after it lands at 168, which is 4-aligned, so no
        /// padding is inserted.
        /// </summary>
        public short dmLogPixels;
        
        /// <summary>
        /// The five ints from here fill offsets 168 to 187, which ends the 188-byte layout.
        /// </summary>
        public int dmBitsPerPel;
        
        public int dmPelsWidth;
        
        public int dmPelsHeight;
        
        public int dmDisplayFlags;
        
        public int dmDisplayFrequency;
    }

/// <summary>
/// It shares DefineElementsEventArgs with DefineVariablesHandler, so one method with that signature
/// can be attached to either event.
/// </summary>
public delegate void DefineFieldsHandler(object sender, DefineElementsEventArgs e);

/// <summary>
/// The plain EventArgs carries no data, so handlers of this delegate get nothing beyond the sender.
/// </summary>
public delegate void DefinePrintOptionsHandler(object sender, System.EventArgs e);

public delegate void DefineVariablesHandler(object sender, DefineElementsEventArgs e);

public delegate void DesignerPrintJobHandler(object sender, DesignerPrintJobEventArgs e);

public delegate void DrawDesignerObjectHandler(object sender, DrawDesignerObjectEventArgs e);

public delegate void DrawObjectHandler(object sender, DrawObjectEventArgs e);

public delegate void DrawPageHandler(object sender, DrawPageEventArgs e);

public delegate void DrawProjectHandler(object sender, DrawProjectEventArgs e);

public delegate void DrawTableFieldHandler(object sender, DrawTableFieldEventArgs e);

public delegate void DrawTableLineHandler(object sender, DrawTableLineEventArgs e);

public delegate void DrawUserObjectHandler(object sender, DrawUserObjectEventArgs e);

public delegate void DrilldownJobHandler(object sender, DrilldownJobEventArgs e);

public delegate void EditDesignerObjectHandler(object sender, EditDesignerObjectEventArgs e);

public delegate void EditUserObjectHandler(object sender, EditUserObjectEventArgs e);

public delegate void EnableMenuHandler(object sender, EnableMenuEventArgs e);

/// <summary>
/// Win32 error mode flags, handed to SetErrorMode as they are.
/// </summary>
[System.FlagsAttribute()]
public enum ErrorModes {
        
        /// <summary>
        /// 0x8000 is bit 15 alone, so ORing it with other error-mode bits keeps each of them
        /// separately testable.
        /// </summary>
        SEM_NOOPENFILEERRORBOX = 0x8000,
    }

public delegate void EvaluateFunctionHandler(object sender, EvaluateFunctionEventArgs e);

public delegate void EvaluateHandler(object sender, EvaluateEventArgs e);

public delegate void ExpressionErrorHandler(object sender, ExpressionErrorEventArgs e);

public delegate void FailsFilterHandler(object sender, System.EventArgs e);

public delegate void GetFieldHeightInformationHandler(object sender, GetFieldHeightInformationEventArgs e);

public delegate void HostPrinterHandler(object sender, HostPrinterEventArgs e);

public delegate void InfoMeterHandler(object sender, InfoMeterEventArgs e);

/// <summary>
/// Actions sent to an in-place designer window; only cast to int by the code.
/// </summary>
public enum InplaceDesignerAction {
    }

/// <summary>
/// Unlike DEVMODE, LOGFONT is a value type: assigning it copies every field, and a native call that
/// fills it must receive it by ref.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LOGFONT {
        
        /// <summary>
        /// The five ints take offsets 0 to 19 and the eight bytes take 20 to 27. The 32-char face
        /// name at 28 then takes 64 bytes, making 92 bytes in all.
        /// </summary>
        public int lfHeight;
        
        public int lfWidth;
        
        public int lfEscapement;
        
        public int lfOrientation;
        
        public int lfWeight;
        
        public byte lfItalic;
        
        public byte lfUnderline;
        
        public byte lfStrikeOut;
        
        public byte lfCharSet;
        
        public byte lfOutPrecision;
        
        public byte lfClipPrecision;
        
        public byte lfQuality;
        
        public byte lfPitchAndFamily;
        
        /// <summary>
        /// As in DEVMODE, the inline buffer is 32 chars, so a face name longer than 31 characters
        /// is cut when marshaled.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst=32)]
        public string lfFaceName;
    }

/// <summary>
/// NoCheck lies outside VersionMask, so masking with VersionMask leaves only the edition number.
/// </summary>
[System.FlagsAttribute()]
public enum LicenseType {
        
        /// <summary>
        /// For example, Enterprise | NoCheck is 0x1003; masking it with VersionMask (0x00FF) gives
        /// 3, which is Enterprise again.
        /// </summary>
        NoCheck = 0x1000,
        
        /// <summary>
        /// The mask spans the whole low byte, so edition numbers up to 255 fit under it without
        /// touching NoCheck.
        /// </summary>
        VersionMask = 0x00FF,
        
        Trial = 1,
        
        Professional = 2,
        
        Enterprise = 3,
    }

/// <summary>
/// State reported back for a designer action menu item.
/// </summary>
public enum LlActionState {
        
        Enabled = 1,
    }

/// <summary>
/// None is 0, so a field of this type that has never been assigned reads as None.
/// </summary>
public enum LlAutoMasterMode {
        
        None = 0,
        
        AsFields = 1,
        
        AsVariables = 2,
    }

/// <summary>
/// Bits above the LlBarcodeType range; they are ORed onto the barcode type to form the field type.
/// </summary>
[System.FlagsAttribute()]
public enum LlBarcodeTextmode {
    }

/// <summary>
/// Each value is LlFieldType.Barcode with the barcode kind in bits 8 to 13, so a value can be handed on
/// as a field type. LlBarcodeTextmode bits may be ORed on top.
/// </summary>
public enum LlBarcodeType {
        
        /// <summary>
        /// Worked value: Barcode is 6 and 1 &lt;&lt; 8 is 0x100, so EAN13 is 0x0106 (262). Its low
        /// byte is 6, which is the Barcode field type.
        /// </summary>
        EAN13 = (int)LlFieldType.Barcode | (1 << 8),
        
        EAN8 = (int)LlFieldType.Barcode | (2 << 8),
        
        UPCA = (int)LlFieldType.Barcode | (3 << 8),
        
        UPCE = (int)LlFieldType.Barcode | (4 << 8),
        
        Code3of9 = (int)LlFieldType.Barcode | (5 << 8),
        
        Code2of5_Interleaved = (int)LlFieldType.Barcode | (6 << 8),
        
        Code2of5_Industrial = (int)LlFieldType.Barcode | (7 << 8),
        
        Code2of5_Matrix = (int)LlFieldType.Barcode | (8 << 8),
        
        Code2of5_Datalogic = (int)LlFieldType.Barcode | (9 << 8),
        
        Codabar = (int)LlFieldType.Barcode | (10 << 8),
        
        Code11 = (int)LlFieldType.Barcode | (11 << 8),
        
        Code39 = (int)LlFieldType.Barcode | (12 << 8),
        
        Code39_CRC43 = (int)LlFieldType.Barcode | (13 << 8),
        
        Postnet = (int)LlFieldType.Barcode | (14 << 8),
        
        FIM = (int)LlFieldType.Barcode | (15 << 8),
        
        DP_Leitcode = (int)LlFieldType.Barcode | (16 << 8),
        
        DP_Identcode = (int)LlFieldType.Barcode | (17 << 8),
        
        German_Parcel = (int)LlFieldType.Barcode | (18 << 8),
        
        Japanese_Postal = (int)LlFieldType.Barcode | (19 << 8),
        
        MSI = (int)LlFieldType.Barcode | (20 << 8),
        
        ISBN = (int)LlFieldType.Barcode | (21 << 8),
        
        PZN = (int)LlFieldType.Barcode | (22 << 8),
        
        PZN8 = (int)LlFieldType.Barcode | (23 << 8),
        
        EAN14 = (int)LlFieldType.Barcode | (24 << 8),
        
        UCC14 = (int)LlFieldType.Barcode | (25 << 8),
        
        SCC = (int)LlFieldType.Barcode | (26 << 8),
        
        GS1 = (int)LlFieldType.Barcode | (27 << 8),
        
        GS1Limited = (int)LlFieldType.Barcode | (28 << 8),
        
        GS1Stacked = (int)LlFieldType.Barcode | (29 << 8),
        
        GS1StackedOmni = (int)LlFieldType.Barcode | (30 << 8),
        
        GS1Truncated = (int)LlFieldType.Barcode | (31 << 8),
        
        /// <summary>
        /// 32 &lt;&lt; 8 is 0x2000, so IntelligentMail is 0x2006 (8198), the highest kind, using
        /// bit 13. Drawing_hEMeta is 0x2005, and only the low byte tells the two apart.
        /// </summary>
        IntelligentMail = (int)LlFieldType.Barcode | (32 << 8),
    }

/// <summary>
/// The values run 0 to 5 without gaps, and None is the default.
/// </summary>
public enum LlBoxType {
        
        None = 0,
        
        StandardAbort = 1,
        
        NormalMeter = 2,
        
        BridgeMeter = 3,
        
        Normalwait = 4,
        
        Marquee = 5,
    }

public enum LlButtonState {
        
        /// <summary>
        /// Default is the only member and has value 0, so it is also what an unassigned field
        /// holds.
        /// </summary>
        Default = 0,
    }

/// <summary>
/// All (-1) sets every bit of the callback mask.
/// </summary>
public enum LlCallback {
        
        All = -1,
    }

/// <summary>
/// The native callback. As with LlStgsysCallbackHandler, a managed reference must be held for as
/// long as the native side may call it.
/// </summary>
public delegate int LlCallbackHandler(short nMsg, System.IntPtr lParam, int lUserParam);

/// <summary>
/// AreaStackedRealtive is spelled as it stands; callers refer to that name.
/// </summary>
public enum LlChartType {
        
        Bar2D = 0,
        
        Bar2DClustered = 1,
        
        Bar2DStacked = 2,
        
        Bar2DStackedRelative = 3,
        
        Bar3D = 4,
        
        Bar3DClustered = 5,
        
        Bar3DStacked = 6,
        
        Bar3DStackedRelative = 7,
        
        Bar3DMultiRow = 8,
        
        Pie2D = 9,
        
        Pie3D = 10,
        
        Donut2D = 11,
        
        Donut3D = 12,
        
        LineSimple = 13,
        
        LineMultiRow = 14,
        
        LineStacked = 15,
        
        LineStackedRelative = 16,
        
        AreaSimple = 17,
        
        AreaStacked = 18,
        
        AreaStackedRealtive = 19,
        
        BubbleSorted = 20,
        
        BubbleScattered = 21,
        
        FunnelHorizontal = 22,
        
        FunnelVertical = 23,
        
        ShapeFile = 24,
    }

/// <summary>
/// Passed by reference to LlPrintGetColumnInfo, which fills it; no field is read by the code.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlColumn {
        
        public int nSize;
    }

public enum LlCopiesSupported {
        
        /// <summary>
        /// This is the only member, so no other value has a name here.
        /// </summary>
        ll_print_copies_counted = 1,
    }

/// <summary>
/// Options of the control library; only cast to int by the code.
/// </summary>
public enum LlCtlOption {
    }

/// <summary>
/// Flags; LogToFile and PrinterInfo imply Enabled.
/// </summary>
[System.FlagsAttribute()]
public enum LlDebug {
        
        /// <summary>
        /// Disabled is 0, which under FlagsAttribute means no bit is set. Combining, for example,
        /// LogToFile | PrinterInfo gives 6.
        /// </summary>
        Disabled = 0,
        
        Enabled = 1,
        
        LogToFile = 2,
        
        PrinterInfo = 4,
    }

/// <summary>
/// Indent codes for debug output: start and end of a function.
/// </summary>
public enum LlDebugCode {
        
        /// <summary>
        /// The two codes are distinct bits, 0x0001 and 0x0002, so either can be tested without the
        /// other.
        /// </summary>
        LL_DEBUG_FUNCSTART = 0x0001,
        
        LL_DEBUG_FUNCEND = 0x0002,
    }

public enum LlDeclareChartRow {
        
        ForObjects = 1,
    }

public enum LlDesignerAction {
        
        /// <summary>
        /// The actions are numbered 1 to 6 with no gaps. 0 is not named, so it is also what an
        /// unassigned field holds.
        /// </summary>
        FileNew = 1,
        
        FileOpen = 2,
        
        FileSaveAs = 3,
        
        FileLRUlist = 4,
        
        ProjectInclude = 5,
        
        ProjectTableOfContentsAndIndex = 6,
    }

/// <summary>
/// Function codes of LlDesignerPrintJobInfo.Function.
/// </summary>
public enum LlDesignerPrintJob {
        
        /// <summary>
        /// The preview codes 1–4 and the export codes 5–8 follow the same order: start, abort,
        /// finalize, get state. Each export code is its preview code plus 4; for example
        /// FinalizePreview 3 + 4 = 7, FinalizeExport.
        /// </summary>
        StartPreview = 1,
        
        AbortPreview = 2,
        
        FinalizePreview = 3,
        
        GetPreviewJobState = 4,
        
        StartExport = 5,
        
        AbortExport = 6,
        
        FinalizeExport = 7,
        
        GetExportJobState = 8,
    }

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlDesignerPrintJobInfo {
        
        /// <summary>
        /// The four string fields have no MarshalAs attribute. Under CharSet.Unicode they marshal
        /// as pointers to UTF-16 strings rather than as inline buffers.
        /// </summary>
        public int nSize;
        
        /// <summary>
        /// UserParameter, ControlHandle and EventHandle are IntPtr, so their width follows the
        /// process: 4 bytes in 32-bit processes and 8 in 64-bit ones. That also moves the offsets
        /// of the fields after them.
        /// </summary>
        public System.IntPtr UserParameter;
        
        public string ProjectFileName;
        
        public string OriginalProjectFileName;
        
        public int PageCount;
        
        public int Function;
        
        public System.IntPtr ControlHandle;
        
        public System.IntPtr EventHandle;
        
        public string FixedExportFormat;
        
        /// <summary>
        /// A bool field marshals by default as the 4-byte Win32 BOOL, not as a single byte, and the
        /// same holds for every bool field in these structs.
        /// </summary>
        public bool SuppressDialog;
    }

public enum LlDestination {
        
        /// <summary>
        /// Preview (2) is the only named destination.
        /// </summary>
        Preview = 2,
    }

/// <summary>
/// LlDialogFrame, LlDialog3DText, LlDialogBitmapButton and LlDialogMode are ORed into one dialog
/// box mode, so each owns its own bits: frame 0x000F, 3D text 0x0010, bitmaps 0x0020, mode 0xFF00.
/// </summary>
public enum LlDialog3DText {
        
        /// <summary>
        /// Each of these zero members means the bit of its own range is clear. Standard | Texts_2D
        /// | Without_Bitmaps | Office2013 therefore gives just 0x0400.
        /// </summary>
        Texts_2D = 0x0000,
    }

public enum LlDialogBitmapButton {
        
        Without_Bitmaps = 0x0000,
    }

public enum LlDialogFrame {
        
        Standard = 0x0000,
    }

public enum LlDialogMode {
        
        /// <summary>
        /// The three modes are single bits inside 0xFF00: 0x0100, 0x0200 and 0x0400.
        /// </summary>
        Office2003 = 0x0100,
        
        Office2010 = 0x0200,
        
        Office2013 = 0x0400,
    }

public enum LlDictionaryType {
        
        /// <summary>
        /// The values run 1 to 5. 0 has no name, so it is also what an unassigned field holds.
        /// </summary>
        Static = 1,
        
        Identifier = 2,
        
        Table = 3,
        
        Relation = 4,
        
        SortOrder = 5,
    }

/// <summary>
/// Same prefix as LlObject: size, reference DC, paint DC and rcPaint, then the object's strings.
/// pszParameters, pszContents and pszName are read; the struct is copied back after drawing.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlDrawUserObj {
        
        /// <summary>
        /// The three string fields carry no MarshalAs, so each marshals as a pointer to a UTF-16
        /// string. hRefDC and hPaintDC are IntPtr and have pointer width.
        /// </summary>
        public int nSize;
        
        public string pszName;
        
        public string pszContents;
        
        public string pszParameters;
        
        public System.IntPtr hRefDC;
        
        public System.IntPtr hPaintDC;
        
        public RECT rcPaint;
    }

public enum LlDrilldownJob {
        
        /// <summary>
        /// Start is 1 and Finalize is 2; 0 has no name.
        /// </summary>
        Start = 1,
        
        Finalize = 2,
    }

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlDrilldownJobInfo {
        
        public int nSize;
        
        public int Function;
        
        /// <summary>
        /// UserParameter is a 32-bit int here, while LlDesignerPrintJobInfo declares its
        /// UserParameter as IntPtr.
        /// </summary>
        public int UserParameter;
        
        /// <summary>
        /// The nine strings from TableName to TabText marshal as UTF-16 pointers in declaration
        /// order. Reordering them would shift every offset that follows.
        /// </summary>
        public string TableName;
        
        public string RelationName;
        
        public string ParentTableName;
        
        public string ParentKey;
        
        public string ChildKey;
        
        public string KeyValue;
        
        public string ProjectFileName;
        
        public string PreviewFileName;
        
        public string TooltipText;
        
        public string TabText;
        
        /// <summary>
        /// WindowHandle and AttachInfo are IntPtr and take pointer width. JobId, an int, sits
        /// between them.
        /// </summary>
        public System.IntPtr WindowHandle;
        
        public int JobId;
        
        public System.IntPtr AttachInfo;
    }

/// <summary>
/// pszParameters is written back by the edit dialog and copied into the native struct afterwards.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlEditUserObj {
        
        public int nSize;
        
        public string pszName;
        
        /// <summary>
        /// hWnd is an IntPtr here, whereas LlMeterInfo and LlPrinter keep their window handles as
        /// int.
        /// </summary>
        public System.IntPtr hWnd;
        
        public string pszParameters;
    }

/// <summary>
/// The keys of ExportOptionEnum.GetString; only their names carry meaning.
/// </summary>
public enum LlExportOption {
        
        /// <summary>
        /// The keys are numbered consecutively from 0 to 128 in declaration order.
        /// </summary>
        ExportFile = 0,
        
        ExportPath = 1,
        
        ExportAllInOneFile = 2,
        
        ExportTarget = 3,
        
        ExportQuiet = 4,
        
        ExportShowResult = 5,
        
        ExportShowResultAvailable = 6,
        
        ExportSendAsMail = 7,
        
        ExportSendAsMailAvailable = 8,
        
        ExportMailBody = 9,
        
        ExportMailSecureConnection = 10,
        
        ExportMailAttachmentList = 11,
        
        ExportMailSmtpServerTimeOut = 12,
        
        ExportMailSmtpServerAddress = 13,
        
        ExportMailSmtpServerPort = 14,
        
        ExportMailSmtpUser = 15,
        
        ExportMailSmtpPassword = 16,
        
        ExportMailSmtpProxyType = 17,
        
        ExportMailSmtpProxyAddress = 18,
        
        ExportMailSmtpProxyPort = 19,
        
        ExportMailSmtpProxyUser = 20,
        
        ExportMailSmtpProxyPassword = 21,
        
        ExportMailSmtpSenderAddress = 22,
        
        ExportMailSmtpSenderName = 23,
        
        ExportMailSmtpReplyTo = 24,
        
        ExportMailSmtpFrom = 25,
        
        ExportMailSmtpPopBeforeSmtp = 26,
        
        ExportMailSmtpServerUser = 27,
        
        ExportMailSmtpServerPassword = 28,
        
        ExportMailTo = 29,
        
        ExportMailCc = 30,
        
        ExportMailBcc = 31,
        
        ExportMailProvider = 32,
        
        ExportMailSubject = 33,
        
        ExportMailShowDialog = 34,
        
        ExportMailSendResultAs = 35,
        
        ExportSaveAsZip = 36,
        
        ExportSaveAsZipAvailable = 37,
        
        ExportZipFile = 38,
        
        ExportZipPath = 39,
        
        ExportOnlyTableData = 40,
        
        ExportSignResult = 41,
        
        ExportSignResultAvailable = 42,
        
        ExportSignatureProvider = 43,
        
        ExportSignatureProviderOption = 44,
        
        ExportSignatureFormat = 45,
        
        /// <summary>
        /// Per-format options begin here, each with a name prefix such as Pdf, Txt, Xls or Jqm.
        /// XlsFileFormat (126) and the two PdfZUGFeRD keys (127, 128) sit at the end rather than
        /// beside their groups.
        /// </summary>
        PictureJpegEncoding = 46,
        
        PictureFormat = 47,
        
        PictureJpegQuality = 48,
        
        PictureBitsPerPixel = 49,
        
        UsePosFrame = 50,
        
        VerbosityRectangle = 51,
        
        VerbosityBarcode = 52,
        
        VerbosityDrawing = 53,
        
        VerbosityEllipse = 54,
        
        VerbosityLine = 55,
        
        VerbosityText = 56,
        
        VerbosityTextFrames = 57,
        
        VerbosityRtf = 58,
        
        VerbosityRtfFrames = 59,
        
        VerbosityTable = 60,
        
        VerbosityTableCell = 61,
        
        VerbosityTableFrames = 62,
        
        VerbosityLLXObject = 63,
        
        VerbosityLLXObjectHtmlObject = 64,
        
        HtmlTitle = 65,
        
        HtmlFormHeader = 66,
        
        HtmlFormFooter = 67,
        
        LayouterPercentaged = 68,
        
        LayouterFixedPageHeight = 69,
        
        PdfTitle = 70,
        
        PdfSubject = 71,
        
        PdfKeywords = 72,
        
        PdfAuthor = 73,
        
        PdfEncryptionEncryptFile = 74,
        
        PdfEncryptionEnablePrinting = 75,
        
        PdfEncryptionEnableChanging = 76,
        
        PdfEncryptionEnableCopying = 77,
        
        PdfEncryptionLevel = 78,
        
        PdfOwnerPassword = 79,
        
        PdfUserPassword = 80,
        
        PdfFontMode = 81,
        
        PdfExcludedFonts = 82,
        
        PdfCompressStreamMethod = 83,
        
        PdfJpegQuality = 84,
        
        PdfPdfAMode = 85,
        
        PdfDontStackWorldModifications = 86,
        
        Resolution = 87,
        
        TxtFrameChar = 88,
        
        TxtSeparatorChar = 89,
        
        TxtIgnoreGroupLines = 90,
        
        TxtIgnoreHeaderFooterLines = 91,
        
        TxtCharset = 92,
        
        TtyEmulation = 93,
        
        TtyDestination = 94,
        
        TtyDefaultFilename = 95,
        
        TtyAdvanceAfterPrint = 96,
        
        TiffCompressionType = 97,
        
        TiffCompressionQuality = 98,
        
        XlsFontScalingPercentage = 99,
        
        XlsPrintingZoom = 100,
        
        XlsIgnoreGroupLines = 101,
        
        XlsIgnoreHeaderFooterLines = 102,
        
        XlsIgnoreLineWrapForDataOnlyExport = 103,
        
        XlsConvertNumeric = 104,
        
        XlsAllPagesOneSheet = 105,
        
        XlsWorksheetName = 106,
        
        XmlTitle = 107,
        
        XhtmlUseAdvancedCss = 108,
        
        XhtmlToolbarType = 109,
        
        XhtmlTitle = 110,
        
        XhtmlUseSeparateCss = 111,
        
        JqmTitle = 112,
        
        JqmCDN = 113,
        
        JqmListDataFilter = 114,
        
        JqmUseDividerLines = 115,
        
        JqmBaseTheme = 116,
        
        JqmHeaderTheme = 117,
        
        JqmDividerTheme = 118,
        
        JqmColumnMode = 119,
        
        DocxFontScalingPercentage = 120,
        
        DocxAllPagesOneFile = 121,
        
        DocxCellScalingPercentageWidth = 122,
        
        DocxCellScalingPercentageHeight = 123,
        
        DocxFloatingTableMode = 124,
        
        SvgTitle = 125,
        
        XlsFileFormat = 126,
        
        PdfZUGFeRDXmlPath = 127,
        
        PdfZUGFeRDModulePath = 128,
    }

public enum LlExportTarget {
        
        /// <summary>
        /// The targets run consecutively from 0 to 21, with Preview at 20 and Svg at 21.
        /// </summary>
        Pdf = 0,
        
        Html = 1,
        
        Rtf = 2,
        
        Bitmap = 3,
        
        MetaFile = 4,
        
        Tiff = 5,
        
        MultiTiff = 6,
        
        Jpeg = 7,
        
        Png = 8,
        
        Xls = 9,
        
        Xlsx = 10,
        
        Docx = 11,
        
        Xps = 12,
        
        Mhtml = 13,
        
        Xhtml = 14,
        
        Jqm = 15,
        
        Xml = 16,
        
        Text = 17,
        
        TextLayout = 18,
        
        Tty = 19,
        
        Preview = 20,
        
        Svg = 21,
    }

/// <summary>
/// Result types of a parsed expression; only cast by the code.
/// </summary>
public enum LlExprType {
    }

/// <summary>
/// szNewValue, bError and szError carry the result back to the engine.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlExtFct {
        
        public int nSize;
        
        public string pszContents;
        
        /// <summary>
        /// bEvaluate and bError are bools, so each marshals as a 4-byte BOOL. The three strings
        /// marshal as UTF-16 pointers.
        /// </summary>
        public bool bEvaluate;
        
        public string szNewValue;
        
        public bool bError;
        
        public string szError;
    }

public enum LlExtensionType {
        
        Export = 1,
    }

/// <summary>
/// The base type sits in the low byte; the subtype bits from 0x1000 up tell handles and integer or
/// Delphi variants apart. Barcode values carry their kind in bits 8 to 13 (see LlBarcodeType).
/// Any selects every type when enumerating.
/// </summary>
public enum LlFieldType {
        
        /// <summary>
        /// Unknown is 0, so an unassigned field of this type reads as Unknown.
        /// </summary>
        Unknown = 0,
        
        Text = 1,
        
        Numeric = 2,
        
        Date = 3,
        
        Boolean = 4,
        
        Drawing = 5,
        
        Barcode = 6,
        
        /// <summary>
        /// Numeric_Integer is 0x4002 (16386), Date_Delphi is 0x4003 and Drawing_hIcon is 0x4005.
        /// All three use the 0x4000 bit, and only the low byte says which base type is meant.
        /// </summary>
        Numeric_Integer = Numeric | 0x4000,
        
        Date_Delphi = Date | 0x4000,
        
        /// <summary>
        /// The drawing subtypes count from 1 to 6 in bits 12 to 14. For example, Drawing_hBitmap is
        /// 5 | 0x3000 = 0x3005.
        /// </summary>
        Drawing_hMeta = Drawing | 0x1000,
        
        Drawing_hEMeta = Drawing | 0x2000,
        
        Drawing_hBitmap = Drawing | 0x3000,
        
        Drawing_hIcon = Drawing | 0x4000,
        
        Drawing_UserObject = Drawing | 0x5000,
        
        Drawing_UserObject_Dialog = Drawing | 0x6000,
        
        /// <summary>
        /// 0x7FFF covers the low 15 bits. The largest member, Drawing_UserObject_Dialog at 0x6005,
        /// and the largest barcode value, 0x2006, both pass through an AND with Any unchanged.
        /// </summary>
        Any = 0x7FFF,
    }

public enum LlFileType {
        
        /// <summary>
        /// The values run 0 to 2, so Project is also the default.
        /// </summary>
        Project = 0,
        
        PrinterSettings = 1,
        
        Sketch = 2,
    }

/// <summary>
/// Selectors for the chart object count; only cast by the code.
/// </summary>
public enum LlGetChartObjectCount {
    }

/// <summary>
/// Kinds of help request; only cast by the code.
/// </summary>
public enum LlHelpType {
    }

/// <summary>
/// TooltipText points to a VARIANT that NativeVariantWrapper reads and writes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlHyperLinkClicked {
        
        public int nSize;
        
        /// <summary>
        /// Action is a plain int; values from LlHyperlinkAction have to be cast to fit it.
        /// </summary>
        public int Action;
        
        public string Protocol;
        
        public string Data;
        
        public System.IntPtr TooltipText;
    }

/// <summary>
/// Hyperlink actions; only cast by the code.
/// </summary>
public enum LlHyperlinkAction {
    }

[System.FlagsAttribute()]
public enum LlIdentifierType {
        
        /// <summary>
        /// Each member is its own bit, so all five together make 31, and Variables | Fields is 3.
        /// </summary>
        Variables = 1,
        
        Fields = 2,
        
        ChartFields = 4,
        
        Tables = 8,
        
        Relations = 16,
    }

/// <summary>
/// LlJobOpen retries the members in declaration order when a language is not available, so the
/// Default comes first.
/// </summary>
public enum LlLanguage {
        
        /// <summary>
        /// Default is -1, outside the 0-based range of the real languages, so it cannot be mistaken
        /// for one.
        /// </summary>
        Default = -1,
        
        German = 0,
        
        English = 1,
        
        PortugueseBrazilian = 2,
    }

/// <summary>
/// Window messages of the viewer control; they share a switch with the codes 1, 8, 10 and 12 and fit in a short.
/// </summary>
public enum LlMessage {
        
        /// <summary>
        /// 0x0400 is Win32's WM_USER, so these three messages are WM_USER + 1 to + 3 (1025 to
        /// 1027).
        /// </summary>
        WM_LL_NOTIFY = 0x0401,
        
        WM_LL_PERMITDEACTIVATE = 0x0402,
        
        WM_LL_LASTMSG = 0x0403,
    }

/// <summary>
/// hWnd is held as an int, as in LlPrinter.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlMeterInfo {
        
        /// <summary>
        /// All five fields are ints, so the struct is 20 bytes in both 32-bit and 64-bit processes.
        /// </summary>
        public int nSize;
        
        public int hWnd;
        
        public int nJob;
        
        public int nTotal;
        
        public int nCurrent;
    }

/// <summary>
/// Kinds of progress meter job; only cast by the code.
/// </summary>
public enum LlMeterJob {
    }

public enum LlNewExpressions {
        
        /// <summary>
        /// Disabled is 0 and Formula is 1; no other value is named.
        /// </summary>
        Disabled = 0,
        
        Formula = 1,
    }

/// <summary>
/// rcPaint may be changed by the DrawObject handler and is copied back to the engine.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlObject {
        
        /// <summary>
        /// nType carries the object kind as a plain int, and pszName marshals as a UTF-16 pointer.
        /// </summary>
        public int nSize;
        
        public int nType;
        
        public string pszName;
        
        /// <summary>
        /// bPreDraw marshals as a 4-byte BOOL. The two IntPtr DCs that follow are pointer-sized,
        /// and rcPaint is embedded inline as 16 bytes.
        /// </summary>
        public bool bPreDraw;
        
        public System.IntPtr hRefDC;
        
        public System.IntPtr hPaintDC;
        
        public RECT rcPaint;
    }

/// <summary>
/// Object kinds reported in LlObject.nType; only cast by the code.
/// </summary>
public enum LlObjectType {
    }

public enum LlOption {
        
        /// <summary>
        /// Browsable(false) hides a member from property grids and EditorBrowsable(Never) hides it
        /// from code completion. The value still compiles and works. The numbers are explicit and
        /// not consecutive, so 12, 16 and 17, for example, have no name.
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
        /// Code that names this member gets an Obsolete warning, but the value 20 is still passed
        /// on if it is used.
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
        
        /// <summary>
        /// This member carries all three attributes: hidden from property grids, hidden from
        /// completion, and marked Obsolete.
        /// </summary>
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
        
        /// <summary>
        /// SketchColorDepth and Reserved both equal 83. Enum.ToString or Enum.Parse on 83 may
        /// return either name, and a switch cannot have a case for both.
        /// </summary>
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
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        Reserved = 83,
        
        DesignerPrintSingleThreaded = 144,
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        DrillDownParameter = 162,
        
        RoundingStrategy = 163,
        
        /// <summary>
        /// CalcSumVarsOnInvisibleLines is 58, far below its neighbours in the list, so the
        /// declaration order says nothing about the numbers.
        /// </summary>
        CalcSumVarsOnInvisibleLines = 58,
        
        RibbonDefaultEnabledState = 217,
        
        AllowCombinedCollectingOfDataForCollectionControls = 222,
        
        SuppressLoadErrorMessages = 223,
        
        ReportParameterJobParameter = 234,
        
        ExpandableRegionsJobParameter = 235,
        
        InteractiveSortingJobParameter = 237,
        
        DesignerPrintUserObjectAlways = 238,
    }

public enum LlOptionString {
        
        /// <summary>
        /// The values are explicit and out of order. They range from 0 to 63, with gaps such as
        /// 9–11 and 40–42.
        /// </summary>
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
        
        /// <summary>
        /// The three project description entries are 29, 30 and 31, for Label, Card and List in
        /// that order. LlFile_Description follows at 32.
        /// </summary>
        Label_ProjectDescription = 29,
        
        /// <summary>
        /// The file extension entries fill 0 to 8 in groups of three: project, sketch, printer
        /// settings. Label takes 0–2, Card 3–5 and List 6–8, so Card_SketchFileExtension is 3 + 1 =
        /// 4.
        /// </summary>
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
        
        /// <summary>
        /// Portrait is 1 and Landscape is 2; 0 has no name.
        /// </summary>
        Portrait = 1,
        
        Landscape = 2,
    }

/// <summary>
/// The struct has no StructLayout attribute, but C# structs are sequential by default. It has no
/// string fields, so CharSet makes no difference. Its two bools marshal as 4-byte BOOLs.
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
        /// All is 63, which equals 1 + 2 + 4 + 8 + 16 + 32, the sum of the six single bits. The
        /// enum lacks FlagsAttribute, so ToString of any other combination, such as 3, prints the
        /// number.
        /// </summary>
        All = 63,
        
        Double = 1,
        
        Date = 2,
        
        String = 4,
        
        Bool = 8,
        
        Drawing = 16,
        
        Barcode = 32,
    }

public enum LlPreviewButtonStates {
        
        /// <summary>
        /// 0x8000 is bit 15 alone, so it can be ORed onto a button state without overlapping the
        /// low bits.
        /// </summary>
        LL_PREVIEW_BUTTONSTATE_NO_AUTOSTECH = 0x8000,
    }

/// <summary>
/// Window messages sent to the viewer control, above the LlMessage range.
/// </summary>
public enum LlPreviewMessages {
        
        /// <summary>
        /// The base 0x0410 is 1040, so LL_PREVIEW_SAVEAS is 1052 and WM_LL_PREVIEW_MOVEPREV is
        /// 0x042B (1067). The whole range lies above LlMessage's 0x0401 to 0x0403.
        /// </summary>
        LL_PREVIEW_SETFILENAME = 0x0410 + 0,
        
        LL_PREVIEW_SETSELECTEDPAGE = 0x0410 + 1,
        
        LL_PREVIEW_GETSELECTEDPAGE = 0x0410 + 2,
        
        LL_PREVIEW_GETPAGECOUNT = 0x0410 + 3,
        
        LL_PREVIEW_SETZOOM = 0x0410 + 4,
        
        LL_PREVIEW_GETZOOM = 0x0410 + 5,
        
        LL_PREVIEW_ZOOM_TIMES2 = 0x0410 + 6,
        
        LL_PREVIEW_ZOOM_ORIGINALREVERT = 0x0410 + 7,
        
        LL_PREVIEW_ZOOM_ORIGINAL = 0x0410 + 8,
        
        LL_PREVIEW_PRINTCURRENTPAGE = 0x0410 + 9,
        
        LL_PREVIEW_PRINTALLPAGES = 0x0410 + 10,
        
        LL_PREVIEW_SENDTO = 0x0410 + 11,
        
        LL_PREVIEW_SAVEAS = 0x0410 + 12,
        
        LL_PREVIEW_SETOPTIONSTRING = 0x0410 + 13,
        
        LL_PREVIEW_GETOPTIONSTRING = 0x0410 + 14,
        
        LL_PREVIEW_GETOPTIONSTRINGLEN = 0x0410 + 15,
        
        LL_PREVIEW_GETCURFILENAME = 0x0410 + 16,
        
        LL_PREVIEW_SETPROPERTY = 0x0410 + 17,
        
        LL_PREVIEW_GETPROPERTY = 0x0410 + 18,
        
        LL_PREVIEW_GETBUTTONSTATE = 0x0410 + 19,
        
        LL_PREVIEW_CANCLOSE = 0x0410 + 20,
        
        LL_PREVIEW_SLIDESHOW = 0x0410 + 21,
        
        LL_PREVIEW_SELECTSLIDESHOWTRANSITION = 0x0410 + 22,
        
        LL_PREVIEW_SEARCH = 0x0410 + 23,
        
        LL_PREVIEW_REFRESHTOOLBAR = 0x0410 + 24,
        
        LL_PREVIEW_REGISTERSTGSYSCALLBACK = 0x0410 + 25,
        
        WM_LL_PREVIEW_MOVENEXT = 0x0410 + 26,
        
        WM_LL_PREVIEW_MOVEPREV = 0x0410 + 27,
    }

public enum LlPreviewPropertys {
        
        /// <summary>
        /// The property ids run 1 to 8 with no gaps.
        /// </summary>
        LL_PREVIEW_PROP_READONLY = 1,
        
        LL_PREVIEW_PROP_LANGUAGE = 2,
        
        LL_PREVIEW_PROP_SAVEASFILENAME = 3,
        
        LL_PREVIEW_PROP_SHOWUNPRINTABLEAREA = 4,
        
        LL_PREVIEW_PROP_ALLOWRBUTTONUSAGE = 5,
        
        LL_PREVIEW_PROP_SHOWTOOLBAR = 6,
        
        LL_PREVIEW_PROP_SHOWTHUMBNAILS = 7,
        
        LL_PREVIEW_PROP_BACKGROUNDCOLOR = 8,
    }

public enum LlPreviewControlCloseMode {
        
        /// <summary>
        /// DeleteFile is 0, so an unassigned field of this type selects deleting the file.
        /// </summary>
        DeleteFile = 0,
        
        KeepFile = 1,
    }

/// <summary>
/// LlPrintFields passes -996 through to the caller.
/// </summary>
public enum LlPrintFieldsReturnValues {
        
        FieldsCheck = -996,
    }

/// <summary>
/// sDeviceName holds 80 inline UTF-16 chars (160 bytes), so at most 79 characters survive. The
/// offsets are nSize 0, hJob 4, name 8–167, nJobID 168 and nJobStatus 172, which makes 176 bytes.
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

public enum LlPrintMode {
        
        /// <summary>
        /// Normal, Preview, File and Export are bits 8 to 11. MultipleJobs (2 &lt;&lt; 11 = 4096)
        /// and KeepJob (2 &lt;&lt; 12 = 8192) are bits 12 and 13, and PreviewControl is 512 | 1 =
        /// 513. Export | MultipleJobs is therefore 6144.
        /// </summary>
        Normal = 256,
        
        Preview = 512,
        
        PreviewControl = Preview | 1,
        
        File = 1024,
        
        Export = 2048,
        
        MultipleJobs = 2 << 11,
        
        KeepJob = 2 << 12,
    }

public enum LlPrintOption {
        
        /// <summary>
        /// StartPage and Page share the value 1, so they select the same option.
        /// </summary>
        Copies = 0,
        
        StartPage = 1,
        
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
        
        /// <summary>
        /// UseMemoryMetafile (22) is declared before PageIndex (18). The values are explicit, and
        /// 15 to 17 and 19 to 21 have no name.
        /// </summary>
        UseMemoryMetafile = 22,
        
        PageIndex = 18,
    }

public enum LlPrintOptionString {
        
        /// <summary>
        /// The values are 0 to 3 and then 10 and 11; 4 to 9 have no name.
        /// </summary>
        Destination_Filename = 0,
        
        ExportDescription = 1,
        
        Export = 2,
        
        PrintJobname = 3,
        
        PageRanges = 10,
        
        IssueRanges = 11,
    }

/// <summary>
/// hWnd and hDC are ints, and pszBuffer is an IntPtr rather than a string. The marshaler converts
/// no text here: the buffer's contents must be read or written with Marshal calls, and nBufSize
/// gives its size.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlPrinter {
        
        public int nSize;
        
        /// <summary>
        /// bFirst marshals as a 4-byte BOOL, so nCmd starts at offset 8.
        /// </summary>
        public bool bFirst;
        
        public int nCmd;
        
        public int hWnd;
        
        public int hDC;
        
        /// <summary>
        /// nOrientation is a 2-byte short at offset 20. Two bytes of padding follow, so bPhysPage
        /// starts at 24, nBufSize at 28 and pszBuffer at 32.
        /// </summary>
        public short nOrientation;
        
        public bool bPhysPage;
        
        public int nBufSize;
        
        public System.IntPtr pszBuffer;
        
        public int nUniqueNumber;
        
        public int nUniqueNumberCompare;
        
        public int nPaperFormat;
        
        public int xPaperSize;
        
        public int yPaperSize;
    }

public enum LlPrinterCmnd {
        
        /// <summary>
        /// The commands run 1 to 12 with no gaps; 0 has no name.
        /// </summary>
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
        /// AllPages is -1, the first and following pages are 0 and 1, and the regions count up from
        /// 100. The tenth region is therefore 100 + 9 = 109.
        /// </summary>
        AllPages = -1,
        
        FirstPage = 0,
        
        FollowingPages = 1,
        
        FirstRegion = 100,
        
        SecondRegion = 101,
        
        ThirdRegion = 102,
        
        FourthRegion = 103,
        
        FifthRegion = 104,
        
        SixthRefion = 105,
        
        SeventhRegion = 106,
        
        EigthRegion = 107,
        
        NinthRegion = 108,
        
        TenthRegion = 109,
    }

public enum LlPrintorder {
        
        /// <summary>
        /// In these values, bit 0 is set for the Vertical members and bit 1 for the RBLT ones.
        /// Vertical_RBLT is thus 1 | 2 = 3.
        /// </summary>
        Horizontal_LTRB = 0,
        
        Vertical_LTRB = 1,
        
        Horizontal_RBLT = 2,
        
        Vertical_RBLT = 3,
    }

public enum LlProject {
        
        /// <summary>
        /// Unknown is -1, which has every bit set. Masking it with TemplateMask gives 15, which is
        /// none of Label, List or Card.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        Unknown = -1,
        
        /// <summary>
        /// Label, List and Card are 1 to 3, all within the low four bits that the masks select.
        /// </summary>
        Label = 1,
        
        List = 2,
        
        Card = 3,

        /// <summary>
        /// FileAlsoNew is 32768 and NoNameInTitle is 2 &lt;&lt; 10 = 2048. List | FileAlsoNew |
        /// NoNameInTitle is 34818, and masking it with 0x000F gives 2, List.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        FileAlsoNew = 1 << 15,
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        NoNameInTitle = 2 << 10,

        /// <summary>
        /// 1 &lt;&lt; 14 = 16384, a further flag above the project types; it is stripped before the
        /// project type reaches the designer.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        Listboxes = 1 << 14,

        /// <summary>
        /// The low four bits hold the project type (Label, List or Card); both masks select them.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        TemplateMask = 0x000F,

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        PROJECT_MASK = 0x000F,
    }

public enum LlProjectParameter {
        
        /// <summary>
        /// The parameters run 0 to 25 in declaration order with no gaps.
        /// </summary>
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

public enum LlProjectParameterCategory {
        
        /// <summary>
        /// The members are declared as User 0, Mail 2, Fax 1 and Internal 4, the same numbers as
        /// the category members of LlProjectParameterFlag, so a cast between the two keeps the
        /// meaning.
        /// </summary>
        User = 0,
        
        Mail = 2,
        
        Fax = 1,
        
        Internal = 4,
    }

[System.FlagsAttribute()]
    public enum LlProjectParameterFlag {
        
        /// <summary>
        /// Public, Formula, Global and User are all 0. In a flag value they cannot show up as set
        /// bits; each means its bit is absent. Private | Value | Local | Mail gives 0x70000002.
        /// </summary>
        Public = 0,
        
        Private = 1 << 30,
        
        Formula = 0,
        
        Value = 1 << 29,
        
        Global = 0,
        
        Local = 1 << 28,
        
        User = 0,
        
        Fax = 1,
        
        Mail = 2,
        
        /// <summary>
        /// SaveDefault, 0x10000, lies between the category bits (1, 2, 4) and the scope bit at 1
        /// &lt;&lt; 28, so it overlaps neither.
        /// </summary>
        SaveDefault = 1 << 16,
        
        Internal = 4,
    }

public enum LlProjectParameterScope {
        
        /// <summary>
        /// Local and Global have the same numbers as the scope bits of LlProjectParameterFlag. The
        /// same holds for LlProjectParameterType and LlProjectParameterVisibility with their bits,
        /// so each can be ORed into a flag value after a cast.
        /// </summary>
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

public struct LlProjectStruct {
        
        /// <summary>
        /// The first five fields match LlPage field for field, and rcPaint adds an inline 16-byte
        /// RECT at the end. As in LlPage, no StructLayout attribute is needed for sequential order.
        /// </summary>
        public int nSize;
        
        public bool bDesignerPreview;
        
        public bool bPreDraw;
        
        public System.IntPtr hRefDC;
        
        public System.IntPtr hPaintDC;
        
        public RECT rcPaint;
    }

public enum LlRTFContentMode {
        
        /// <summary>
        /// Raw is 0, so an unassigned field of this type means raw content.
        /// </summary>
        Raw = 0,
        
        Evaluated = 1,
    }

public enum LlRTFEditorAction {
        
        /// <summary>
        /// The values are explicit and do not follow declaration order. For example, AlignRight is
        /// 147 and AlignCenter 148, but they are declared the other way round.
        /// </summary>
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
        
        /// <summary>
        /// Pending is 0, so an unassigned field of this type reads as Pending.
        /// </summary>
        Pending = 0,
        
        Finished = 1,
    }

public enum LlRTFTextMode {
        
        RTF = 0,
        
        Plain = 1,
    }

[System.FlagsAttribute()]
    public enum LlSetPrinterInPrinterFileModes {
        
        /// <summary>
        /// ForceDefaultValues is 32768 (1 &lt;&lt; 15), so it can be ORed onto Standard (0) without
        /// changing anything else.
        /// </summary>
        Standard = 0,
        
        ForceDefaultValues = 32768,
    }

/// <summary>
/// lUserParam is an IntPtr here, so it has pointer width, unlike the int in LlCallbackHandler.
/// Without an UnmanagedFunctionPointer attribute, the delegate uses the platform's default
/// convention when marshaled to native code.
/// </summary>
public delegate int LlStgsysCallbackHandler(short nMsg, System.IntPtr lParam, System.IntPtr lUserParam);

public enum LlStgsysOption {
        
        /// <summary>
        /// The options fall into three bands: 0–12, 100–122 and 200–206. PrinterName and
        /// PrinterDevice both equal 121, so they select the same option, and ToString of 121 may
        /// return either name.
        /// </summary>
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
        
        /// <summary>
        /// Empty is 0, meaning no flags. Fit | StackedCopies | TryPrinterCopies gives 7.
        /// </summary>
        Empty = 0,
        
        Fit = 1,
        
        StackedCopies = 2,
        
        TryPrinterCopies = 4,
        
        Meter = 0x10,
        
        AbortTableMeter = 0x20,
        
        /// <summary>
        /// MeterMask 0x70 covers bits 4 to 6, so it also covers 0x40, which has no name. Fit |
        /// Meter = 0x11 ANDed with the mask leaves 0x10, the meter part alone.
        /// </summary>
        MeterMask = 0x70,
        
        UseDefPrinterIfNull = 128,
        
        /// <summary>
        /// ShowDialog (8) fills the bit between TryPrinterCopies (4) and Meter (0x10), and
        /// UseDefPrinterIfNull (128) sits above the meter mask.
        /// </summary>
        ShowDialog = 8,
    }

public enum LlStorageSystem {
        
        /// <summary>
        /// MultipleFiles is 0, so it is what an unassigned field of this type holds.
        /// </summary>
        MultipleFiles = 0,
        
        SingleFile = 1,
    }

public enum LlTabStop {
        
        Delete = 0,
        
        Expand = 1,
    }

public enum LlTableColoring {
        
        /// <summary>
        /// The values run 0 to 2, so ListLabel is also the default.
        /// </summary>
        ListLabel = 0,
        
        Program = 1,
        
        DontCare = 2,
    }

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct LlTableField {
        
        /// <summary>
        /// The struct holds two inline 16-byte RECTs, rcPaint and rcSpacing. pszContents comes last
        /// and is its only string, marshaled as a UTF-16 pointer.
        /// </summary>
        public int nSize;
        
        public int nType;
        
        public System.IntPtr hRefDC;
        
        public System.IntPtr hPaintDC;
        
        public RECT rcPaint;
        
        /// <summary>
        /// nLineDef and nIndex are plain ints between the two RECTs, so their order fixes where
        /// rcSpacing falls.
        /// </summary>
        public int nLineDef;
        
        public int nIndex;
        
        public RECT rcSpacing;
        
        public string pszContents;
    }

public enum LlTableFieldType {
        
        /// <summary>
        /// The values 0 to 5 match LlTableLineType name for name, so casting between the two keeps
        /// the meaning.
        /// </summary>
        Header = 0,
        
        Body = 1,
        
        Footer = 2,
        
        Fill = 3,
        
        GroupHeader = 4,
        
        GroupFooter = 5,
    }

/// <summary>
/// As with LlPage, this struct relies on default sequential layout. It holds two inline RECTs and
/// three ints, and its only bool, bZebra, marshals as a 4-byte BOOL.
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

[System.FlagsAttribute()]
    public enum LlTableOptions {
        
        /// <summary>
        /// None, Default and CanNotSort are all 0, and CanSort equals SupportsAdvancedSorting (1).
        /// The enum therefore has only two distinct values.
        /// </summary>
        None = 0,
        
        SupportsAdvancedSorting = 1,
        
        Default = None,
        
        CanSort = SupportsAdvancedSorting,
        
        CanNotSort = None,
    }

public enum LlTiffCompressionType {
        
        /// <summary>
        /// The compression kinds run 0 to 6, with None as the default.
        /// </summary>
        None = 0,
        
        CCITTRLE = 1,
        
        CCITT3 = 2,
        
        CCITT4 = 3,
        
        JPEG = 4,
        
        ZIP = 5,
        
        LZW = 6,
    }

public struct LlToolbar {
        
        /// <summary>
        /// hWnd and hMenu are pointer-sized IntPtr values, while nType and nParam are 4-byte ints.
        /// </summary>
        public int nSize;
        
        public System.IntPtr hWnd;
        
        public int nType;
        
        public System.IntPtr hMenu;
        
        public int nParam;
    }

public enum LlUIStyle {

        Standard = 0,

        /// <summary>
        /// OfficeXP and Office2003 have no explicit values, so they follow Standard as 1 and 2.
        /// </summary>
        OfficeXP,
	
        Office2003,
    }

public enum LlUnits {
        
        /// <summary>
        /// The values are explicit and out of order: Millimeter_1_10 is 0 and SysDefaultHiRes is 7.
        /// </summary>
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
        
        /// <summary>
        /// The selectors run 1 to 6; 0 has no name.
        /// </summary>
        Major = 1,
        
        Minor = 2,
        
        SerialNumber_LO = 3,
        
        SerialNumber_HI = 4,
        
        OEM_Number = 5,
        
        CoreMajor = 6,
    }

public enum LlViewerAction {

        /// <summary>
        /// The actions take values from 100 to 128 with gaps, such as 106, 107 and 109 to 111.
        /// </summary>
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
        
        /// <summary>
        /// Hidden is -1 and no member equals 0, so an unassigned field of this type holds a value
        /// with no name.
        /// </summary>
        Enabled = 1,
        
        Disabled = 2,
        
        Hidden = -1,
    }

public enum LlZoomMode {
        
        Factor = 0,
        
        Percentage = 1,
    }

public enum LlZoomPredefined {
        
        /// <summary>
        /// PageWidth and CompletePage have the same magnitude, 100; only the sign tells them apart.
        /// </summary>
        PageWidth = -100,
        
        CompletePage = 100,
    }

/// <summary>
/// This enum is internal, so it can be used only inside its own assembly.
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
	
        /// <summary>
        /// SupportsVarsize (18) is declared among the values in the 20s. 15 to 17, 19 to 24 and 27
        /// have no name.
        /// </summary>
        SupportsVarsize = 18,
	
        HasNoDialog = 28,
    }

public enum LsMailConfigurationFlags {

		/// <summary>
		/// The values are distinct bits but the enum lacks FlagsAttribute, so Global | User, which
		/// is 3, prints as "3".
		/// </summary>
		Global = 1,
	
        User = 2,
	
        Provider = 4,
    }

public delegate void ModifyMenuHandler(object sender, ModifyMenuEventArgs e);

/// <summary>
/// Codes carried in lParam of WM_LL_NOTIFY.
/// </summary>
public enum NotifyMsg {
        
        /// <summary>
        /// The codes run 1 to 22 consecutively in declaration order.
        /// </summary>
        LL_NOTIFY_ZOOM_TIMES2 = 1,
        
        LL_NOTIFY_ZOOM_ORIGINALREVERT = 2,
        
        LL_NOTIFY_ZOOM_ORIGINAL = 3,
        
        LL_NOTIFY_GOTOFIRST = 4,
        
        LL_NOTIFY_GOTOPREV = 5,
        
        LL_NOTIFY_GOTONEXT = 6,
        
        LL_NOTIFY_GOTOLAST = 7,
        
        LL_NOTIFY_PRINTCURRENTPAGE = 8,
        
        LL_NOTIFY_PRINTALLPAGES = 9,
        
        LL_NOTIFY_EXIT = 10,
        
        LL_NOTIFY_SENDTO = 11,
        
        LL_NOTIFY_SAVEAS = 12,
        
        LL_NOTIFY_PRINTTOFAX = 13,
        
        LL_NOTIFY_CUSTOMZOOM = 14,
        
        LL_NOTIFY_SLIDESHOW = 15,
        
        LL_NOTIFY_PAGERANGE = 16,
        
        LL_NOTIFY_PREVFILE = 17,
        
        LL_NOTIFY_NEXTFILE = 18,
        
        LL_NOTIFY_SEARCHSTART = 19,
        
        LL_NOTIFY_SEARCHNEXT = 20,
        
        LL_NOTIFY_SEARCHOPTIONS = 21,
        
        LL_NOTIFY_SEARCHTEXT = 22,
    }

/// <summary>
/// The Win32 RECT: edges, not width and height. The explicit conversions translate to and from
/// System.Drawing.Rectangle.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public struct RECT {
        
        /// <summary>
        /// Four ints make the struct 16 bytes, and it is embedded inline where the other structs
        /// declare a RECT field.
        /// </summary>
        public int left;
        
        public int top;
        
        public int right;
        
        public int bottom;
        
        /// <summary>
        /// FromLTRB computes width and height from the edges. For example, left 10, top 20, right
        /// 110 and bottom 70 becomes Rectangle(10, 20, 100, 50).
        /// </summary>
        public static explicit operator System.Drawing.Rectangle(RECT rect) {
            return System.Drawing.Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom);
        }
        
        /// <summary>
        /// Right and Bottom are X + Width and Y + Height, so Rectangle(10, 20, 100, 50) gives right
        /// 110 and bottom 70. This reverses the conversion above exactly.
        /// </summary>
        public static explicit operator RECT(System.Drawing.Rectangle rect) {
            // The local RECT is not initialized. All four fields have to be assigned before it can
            // be returned.
            RECT result;
            result.left = rect.Left;
            result.top = rect.Top;
            result.right = rect.Right;
            result.bottom = rect.Bottom;
            return result;
        }
    }
}
