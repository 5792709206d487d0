/*
 * Wraps the native callback structures of the List & Label engine in EventArgs classes. They
 * expose the structure fields as typed properties, and some setters write changed values back into
 * the structure held by the args object. The drawing argument classes build a GDI+ Graphics from
 * the callback's paint device context through GDIPlusHelper. GDIPlusHelper rescales that Graphics
 * either to the screen DPI or, for enhanced metafiles, optionally by 100 over the device DPI.
 * Those Graphics objects are released only through Dispose, because the finalizer path skips them.
 * DesignerWindow and ViewerWindow adapt raw window handles to IWin32Window without owning the
 * windows.
 */
#undef VB
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Globalization;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Cryptography;


namespace evrilix.ListLabel19
{
    /// <summary>
    /// Gives a handler the printer callback data and lets it read or replace the device context
    /// held in that data.
    /// </summary>
    public class ChangeDCPropertiesDocEventArgs : System.EventArgs
    {
        private LlPrinter _CallbackData;

        public ChangeDCPropertiesDocEventArgs(LlPrinter callbackData)
        {
            _CallbackData = callbackData;
        }

        public LlPrinter CallbackData { get { return _CallbackData; } }

        public IntPtr Handle
        {
            // The DC is stored as a 32-bit integer in the callback structure and widened to IntPtr
            // on read.
            get { return new IntPtr(this._CallbackData.hDC); }
            // IntPtr.ToInt32 throws OverflowException when a 64-bit handle value does not fit in
            // an Int32.
            set { this._CallbackData.hDC = value.ToInt32(); }
        }
    }

    public class InfoMeterEventArgs : System.EventArgs, System.IDisposable
    {
        private LlMeterInfo _CallbackData;
        /// <summary>
        /// Created lazily from the hWnd in the meter data. It is owned by this args object and
        /// disposed with it.
        /// </summary>
        private DesignerWindow _designerWindow;
        private bool disposed; // To detect redundant calls

        public InfoMeterEventArgs(LlMeterInfo callbackData)
        {
            _CallbackData = callbackData;
        }

        public LlMeterInfo CallbackData { get { return _CallbackData; } }

        public IWin32Window DesignerWindow
        {
            get
            {
                // The first read wraps the handle, and later reads return the same wrapper, so
                // disposing the args object also invalidates what the getter handed out.
                if (_designerWindow == null)
                {
                    _designerWindow = new DesignerWindow(new IntPtr(_CallbackData.hWnd));
                }
                return _designerWindow;
            }
        }

        public LlMeterJob JobType
        {
            get { return (LlMeterJob)_CallbackData.nJob; }
        }

        public int CurrentObject
        {
            get { return _CallbackData.nCurrent; }
        }

        public int ObjectCount
        {
            get { return _CallbackData.nTotal; }
        }

        public int ProgressPercent
        {
            // Integer arithmetic multiplies before dividing. For example, 3 of 8 gives 300 / 8 =
            // 37, and a total of 0 yields 0 instead of a DivideByZeroException.
            get { return ObjectCount == 0 ? 0 : 100 * CurrentObject / ObjectCount; }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        ~InfoMeterEventArgs()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The wrapper is released only on an explicit Dispose. The finalizer passes false,
                // and finalization order makes touching other managed objects unsafe there.
                if (disposing && _designerWindow != null)
                {
                    _designerWindow.Dispose();
                }

                // Note disposing has been done.
                disposed = true;
            }
        }
    }

    public class DrawTableLineEventArgs : System.EventArgs, System.IDisposable
    {
        private LlTableLine _CallbackData;
        private Graphics _Graphics;
        private bool disposed; // To detect redundant calls

        public DrawTableLineEventArgs(LlTableLine callbackData, bool scale)
        {
            _CallbackData = callbackData;
            // The Graphics is created immediately in the constructor. It is tied to the paint DC,
            // so it is valid only while the engine's draw callback runs.
            _Graphics = GDIPlusHelper.GetGraphicsFromhDC(callbackData.hPaintDC, scale);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~DrawTableLineEventArgs()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Both the finalizer path and repeated calls do nothing here. Only the first explicit
            // Dispose releases the Graphics.
            if (disposing)
            {
                if (!disposed)
                {
                    _Graphics.Dispose();
                    disposed = true;
                }
            }

        }

        public Graphics Graphics { get { return _Graphics; } }
        /// <summary>
        /// The native rectangle converts to Rectangle through an explicit cast defined on that
        /// type.
        /// </summary>
        public Rectangle ClipRectangle { get {  Rectangle rect = (Rectangle)_CallbackData.rcPaint; return rect; } }
        public LlTableLineType LineType { get { return (LlTableLineType)_CallbackData.nType; } }
        public int PageLineIndex { get { return _CallbackData.nPageLine; } }
        public int LineIndex { get { return _CallbackData.nLine; } }
        public bool IsZebra { get { return _CallbackData.bZebra; } }
        public LlTableLine CallbackData { get { return _CallbackData; } }
        public int LineDefinitionIndex { get { return _CallbackData.nLineDef; } }
    }

    public class DrawTableFieldEventArgs : System.EventArgs, System.IDisposable
    {
        private LlTableField _CallbackData;
        private Graphics _Graphics;
        private bool disposed;

        public DrawTableFieldEventArgs(LlTableField callbackData, bool scale)
        {
            _CallbackData = callbackData;
            _Graphics = GDIPlusHelper.GetGraphicsFromhDC(callbackData.hPaintDC, scale);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~DrawTableFieldEventArgs()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!disposed)
                {
                    _Graphics.Dispose();
                    disposed = true;
                }
            }
        }

        public Graphics Graphics { get { return _Graphics; } }
        /// <summary>
        /// The clip rectangle comes straight from the callback data. GetGraphicsFromhDC is called
        /// without a clip here, so the Graphics itself is not clipped to it.
        /// </summary>
        public Rectangle ClipRectangle { get { return (Rectangle)_CallbackData.rcPaint; } }
        public LlTableLineType LineType { get { return (LlTableLineType)_CallbackData.nType; } }
        public int FieldIndex { get { return _CallbackData.nIndex; } }
        public int LineDefinition { get { return _CallbackData.nLineDef; } }
        public Rectangle Spacing { get { return (Rectangle)_CallbackData.rcSpacing; } }
        public string Contents { get { return _CallbackData.pszContents; } }
        public LlTableField CallbackData { get { return _CallbackData; } }
    }

    public class DrawProjectEventArgs : System.EventArgs, System.IDisposable
    {
        private LlProjectStruct _CallbackData;
        private Graphics _Graphics;
        private bool disposed;

        public DrawProjectEventArgs(LlProjectStruct callbackData, bool scale)
        {
            _CallbackData = callbackData;
            // The same Graphics construction as the table line and field args, using the project
            // structure's paint DC.
            _Graphics = GDIPlusHelper.GetGraphicsFromhDC(callbackData.hPaintDC, scale);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~DrawProjectEventArgs()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!disposed)
                {
                    _Graphics.Dispose();
                    disposed = true;
                }
            }
        }

        public Graphics Graphics { get { return _Graphics; } }
        public Rectangle ClipRectangle { get { return (Rectangle)_CallbackData.rcPaint; } }
        public bool IsBeforePaint { get { return _CallbackData.bPreDraw; } }
        public bool IsDesignerPreview { get { return _CallbackData.bDesignerPreview; } }
        public LlProjectStruct CallbackData { get { return _CallbackData; } }
    }

    public class DrawPageEventArgs : System.EventArgs, System.IDisposable
    {
        private LlPage _CallbackData;
        private Graphics _Graphics;
        private bool disposed;

        public DrawPageEventArgs(LlPage callbackData, bool scale)
        {
            _CallbackData = callbackData;
            // Unlike the other drawing args, no clip rectangle is exposed for a page.
            _Graphics = GDIPlusHelper.GetGraphicsFromhDC(callbackData.hPaintDC, scale);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~DrawPageEventArgs()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!disposed)
                {
                    _Graphics.Dispose();
                    disposed = true;
                }
            }
        }

        public Graphics Graphics { get { return _Graphics; } }
        public bool IsBeforePaint { get { return _CallbackData.bPreDraw; } }
        public bool IsDesignerPreview { get { return _CallbackData.bDesignerPreview; } }
        public LlPage CallbackData { get { return _CallbackData; } }
    }

    public class DrawObjectEventArgs : System.EventArgs, System.IDisposable
    {
        private LlObject _CallbackData;
        private Graphics _Graphics;
        private bool disposed;

        public DrawObjectEventArgs(LlObject callbackData, bool scale)
        {
            _CallbackData = callbackData;
            _Graphics = GDIPlusHelper.GetGraphicsFromhDC(callbackData.hPaintDC, scale);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~DrawObjectEventArgs()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!disposed)
                {
                    _Graphics.Dispose();
                    disposed = true;
                }
            }
        }

        public Graphics Graphics { get { return _Graphics; } }
        /// <summary>
        /// The setter stores into the callback structure held by this object, so the change is
        /// visible through CallbackData afterwards.
        /// </summary>
        public Rectangle ClipRectangle { get { return (Rectangle)_CallbackData.rcPaint; } set { _CallbackData.rcPaint = (RECT)value; } }
        public LlObjectType ObjectType { get { return (LlObjectType)_CallbackData.nType; } }
        public string Name { get { return _CallbackData.pszName; } }
        public bool IsBeforePaint { get { return _CallbackData.bPreDraw; } }
        /// <summary>
        /// Starts as false. It is a plain flag for the handler to set, and nothing in this class
        /// reads it.
        /// </summary>
        public bool HideObject { get; set; }
        public LlObject CallbackData { get { return _CallbackData; } }
    }

    public class HostPrinterEventArgs : System.EventArgs
    {
        private LlPrinter _CallbackData;

        public HostPrinterEventArgs(LlPrinter callbackData)
        {
            _CallbackData = callbackData;
        }

        /// <summary>
        /// The paper and orientation setters below write into the held printer structure;
        /// ResultValue is separate and starts at 0.
        /// </summary>
        public bool IsFirstPage { get { return _CallbackData.bFirst; } }
        public bool IsPhysicalPage { get { return _CallbackData.bPhysPage; } }
        public int CommandId { get { return _CallbackData.nCmd; } }
        public IntPtr Handle { get { return new IntPtr(_CallbackData.hWnd); } }

        public IntPtr DC
        {
            get { return new IntPtr(_CallbackData.hDC); }
            set { _CallbackData.hDC = value.ToInt32(); }
        }

        public short Orientation
        {
            get { return _CallbackData.nOrientation; }
            set { _CallbackData.nOrientation = value; }
        }

        public int PaperFormat
        {
            get { return _CallbackData.nPaperFormat; }
            set { _CallbackData.nPaperFormat = value; }
        }

        public int PaperSizeX
        {
            get { return _CallbackData.xPaperSize; }
            set { _CallbackData.xPaperSize = value; }
        }

        public int PaperSizeY
        {
            get { return _CallbackData.yPaperSize; }
            set { _CallbackData.yPaperSize = value; }
        }

        public int UniqueNumber { get { return _CallbackData.nUniqueNumber; } }
        public int UniqueNumberCompare { get { return _CallbackData.nUniqueNumberCompare; } }
        public int ResultValue { get; set; }
        public LlPrinter CallbackData { get { return _CallbackData; } }
    }

    public class AutoDefineElementEventArgs : System.EventArgs
    {
        private bool _IsDesignMode;
        /// <summary>
        /// Stays Unknown when the four-argument constructor is used, because that overload never
        /// assigns it.
        /// </summary>
        private LlFieldType _FieldType = LlFieldType.Unknown;

        public AutoDefineElementEventArgs(bool isDesignMode, string name, object value, int progressPercent, LlFieldType fieldType)
        {
            _IsDesignMode = isDesignMode;
            Name = name;
            Value = value;
            ProgressPercent = progressPercent;
            _FieldType = fieldType;
        }

        public AutoDefineElementEventArgs(bool isDesignMode, string name, object value, int progressPercent)
        {
            _IsDesignMode = isDesignMode;
            Name = name;
            Value = value;
            ProgressPercent = progressPercent;
        }

        public bool IsDesignMode { get { return _IsDesignMode; } }
        public string Name { get; set; }
        public object Value { get; set; }
        /// <summary>
        /// Defaults to false, as does Suppress in AutoDefineDataItemEventArgs.
        /// </summary>
        public bool Suppress { get; set; }
        public int ProgressPercent { get; set; }
        public LlFieldType FieldType { get { return _FieldType; } set { _FieldType = value; } }
    }

    public class AutoDefineNewLineEventArgs : System.EventArgs
    {
        private bool _IsDesignMode;

        public AutoDefineNewLineEventArgs(bool isDesignMode)
        {
            _IsDesignMode = isDesignMode;
        }

        public bool IsDesignMode { get { return _IsDesignMode; } }
    }

    public class AutoDefineNewPageEventArgs : System.EventArgs
    {
        private bool _IsDesignMode;

        public AutoDefineNewPageEventArgs(bool isDesignMode)
        {
            _IsDesignMode = isDesignMode;
        }

        public bool IsDesignMode { get { return _IsDesignMode; } }
    }

    public class PrintJobInfoEventArgs : System.EventArgs
    {
        private LlPrintJobInfo _CallbackData;

        public PrintJobInfoEventArgs(LlPrintJobInfo callbackData)
        {
            _CallbackData = callbackData;
        }

        public int LlJobID { get { return _CallbackData.hJob; } }
        public int JobID { get { return _CallbackData.nJobID; } }
        public int JobStatus { get { return _CallbackData.nJobStatus; } }
        public string DeviceName { get { return _CallbackData.sDeviceName; } }
    }

    public class AutoDefineDataItemEventArgs : System.EventArgs
    {
        private string m_sTableName;
        private string m_sName;

        public AutoDefineDataItemEventArgs(string TableName, string Name)
        {
            m_sTableName = TableName;
            m_sName = Name;
        }

        public bool Suppress { get; set; }
        public string Name { get { return m_sName; } }
        public string TableName { get { return m_sTableName; } }
    }

    public class SaveFilenameEventArgs : System.EventArgs
    {
        public SaveFilenameEventArgs(string saveFilename, bool savedInDesigner)
        {
            SaveFilename = saveFilename;
            SavedInDesigner = savedInDesigner;
        }

        public string SaveFilename { get; private set; }
        public bool SavedInDesigner { get; private set; }
    }

    public class NotifyProgressEventArgs : System.EventArgs
    {
        private string infoText;
        private int percentage;

        /// <summary>
        /// The string arrives by reference but is only copied, so the caller's variable is never
        /// changed here.
        /// </summary>
        public NotifyProgressEventArgs(ref string text, int progressPercantage)
        {
            infoText = text;
            percentage = progressPercantage;
        }

        public string Text { get { return infoText; } }

        public int Percentage { get { return percentage; } }
    }

    public class DesignerWindow : IWin32Window, IDisposable
    {
        private IntPtr _Handle;
        private bool disposed;

        internal DesignerWindow()
        {
            // Takes whichever window is active on the calling thread at construction time. A later
            // change of focus does not update it.
            _Handle = NativeMethods.GetActiveWindow();
        }

        internal DesignerWindow(IntPtr handle)
        {
            _Handle = handle;
        }

        public IntPtr Handle
        {
            get { return _Handle; }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        ~DesignerWindow()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Disposal only forgets the handle and never destroys the window, because this
                // class never created it.
                _Handle = IntPtr.Zero;

                // Note disposing has been done.
                disposed = true;
            }
        }
    }

    public class ViewerWindow : IWin32Window, IDisposable
    {
        private IntPtr _Handle;
        private bool disposed;

        internal ViewerWindow()
        {
            _Handle = NativeMethods.GetActiveWindow();
        }

        public IntPtr Handle
        {
            get { return _Handle; }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        ~ViewerWindow()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Same pattern as DesignerWindow: after Dispose, Handle returns IntPtr.Zero.
                _Handle = IntPtr.Zero;

                // Note disposing has been done.
                disposed = true;
            }
        }
    }

    internal class GDIPlusHelper
    {
        /// <summary>
        /// The Win32 GetObjectType result that identifies an enhanced-metafile device context.
        /// </summary>
        private const int OBJ_ENHMETADC = 12;

        private GDIPlusHelper()
        {
        }

        public static Graphics GetGraphicsFromhDC(IntPtr hDC, bool scale)
        {
            // Passes no reference DC and an empty clip, so the result is never clipped.
            return GetGraphicsFromhDC(hDC, IntPtr.Zero, Rectangle.Empty, scale);
        }

        public static Graphics GetGraphicsFromhDC(IntPtr hDC, IntPtr refhDC, Rectangle clipRectangle, bool scale)
        {
            Graphics objGraphics;

            if (refhDC != IntPtr.Zero)
            {
                // With a reference DC, the Graphics is built against that device's metrics instead
                // of the target DC alone.
                objGraphics = Graphics.FromHdc(hDC, refhDC);
            }
            else
            {
                objGraphics = Graphics.FromHdc(hDC);
            }

            // A Graphics for the null window handle gives the screen DPI, which serves as the
            // reference for rescaling.
            Graphics refga = Graphics.FromHwnd(IntPtr.Zero);
            // Clears any transform before the single scale below, so the scale factor is not
            // compounded.
            objGraphics.ResetTransform();
            if (NativeMethods.GetObjectType(hDC) == OBJ_ENHMETADC)
            {
                if (scale)
                    objGraphics.ScaleTransform(100 / objGraphics.DpiX, 100 / objGraphics.DpiY);
            }
            else
            {
                // For every other DC, the factor is screen DPI over device DPI. For example, 96 on
                // a 600 DPI printer gives 0.16, and 96 on a 96 DPI screen gives 1.
                objGraphics.ScaleTransform(refga.DpiX / objGraphics.DpiX, refga.DpiY / objGraphics.DpiY);
            }
            // The reference Graphics is needed only for its DPI values and is released right away.
            refga.Dispose();

            if (clipRectangle != Rectangle.Empty)
            {
                // the clip rectangle may be off by a little while fixing the bug 30490 so add a little inflation
                Rectangle newrect = clipRectangle;
                // Grows the clip by 2 on each side. For example, a 10x10 rectangle at (5,5)
                // becomes 14x14 at (3,3).
                newrect.Inflate(2, 2);
                objGraphics.Clip = new Region(newrect);
            }

            return objGraphics;
        }
    }

    public class DesignerPrintJobEventArgs : System.EventArgs
    {
        private LlDesignerPrintJobInfo _CallbackData;

        public DesignerPrintJobEventArgs(LlDesignerPrintJobInfo callbackData)
        {
            _CallbackData = callbackData;
        }

        public IntPtr UserParameter { get { return _CallbackData.UserParameter; } }
        public IntPtr ControlHandle { get { return _CallbackData.ControlHandle; } }
        public IntPtr EventHandle { get { return _CallbackData.EventHandle; } }
        public string ProjectFileName { get { return _CallbackData.ProjectFileName; } }
        public string OriginalProjectFileName { get { return _CallbackData.OriginalProjectFileName; } }
        public string FixedExportFormat { get { return _CallbackData.FixedExportFormat; } }
        public bool SuppressDialog { get { return _CallbackData.SuppressDialog; } }
        public int PageCount { get { return _CallbackData.PageCount; } }
        /// <summary>
        /// The raw function code is cast to the enum without a range check, so an unknown value
        /// passes through as a bare number.
        /// </summary>
        public LlDesignerPrintJob Function { get { return (LlDesignerPrintJob)_CallbackData.Function; } }
        public int ReturnValue { get; set; }
    }

    public class DrilldownJobEventArgs : System.EventArgs
    {
        private LlDrilldownJobInfo _CallbackData;

        public DrilldownJobEventArgs(LlDrilldownJobInfo callbackData)
        {
            _CallbackData = callbackData;
            // Captures the culture of the thread that creates the args object. A handler may
            // replace it through the setter.
            CultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
        }

        public int UserParameter { get { return _CallbackData.UserParameter; } }
        public IntPtr WindowHandle { get { return _CallbackData.WindowHandle; } }
        public int JobId { get { return _CallbackData.JobId; } }
        public string ProjectFileName { get { return _CallbackData.ProjectFileName; } }
        public string ParentTableName { get { return _CallbackData.ParentTableName; } }
        public string RelationName { get { return _CallbackData.RelationName; } }
        public string TableName { get { return _CallbackData.TableName; } }
        public string ParentKey { get { return _CallbackData.ParentKey; } }
        public string ChildKey { get { return _CallbackData.ChildKey; } }
        public string KeyValue { get { return _CallbackData.KeyValue; } }
        public string PreviewFileName { get { return _CallbackData.PreviewFileName; } }
        public string TooltipText { get { return _CallbackData.TooltipText; } }
        public string TabText { get { return _CallbackData.TabText; } }
        public LlDrilldownJob Function { get { return (LlDrilldownJob)_CallbackData.Function; } }
        public int ReturnValue { get; set; }
        public IntPtr AttachInfo { get { return _CallbackData.AttachInfo; } }
        public CultureInfo CultureInfo { get; set; }
    }

    public class HyperLinkClickedEventArgs : System.EventArgs, System.IDisposable
    {
        private LlHyperLinkClicked _callbackData;
        private NativeVariantWrapper _tooltipTextWrapper;
        private bool disposed;
        private string _tooltipText;

        public HyperLinkClickedEventArgs(LlHyperLinkClicked callbackData)
        {
            _callbackData = callbackData;
            // The wrapper must exist before the TooltipText assignment below, because that setter
            // writes into it.
            _tooltipTextWrapper = new NativeVariantWrapper(callbackData.TooltipText);
            // A null variant content becomes an empty string, and the empty string is then written
            // back into the wrapper by the setter.
            this.TooltipText = _tooltipTextWrapper.Object != null ? _tooltipTextWrapper.Object.ToString() : string.Empty;
            // Starts at 1 instead of the default 0, so a handler that leaves it alone returns 1.
            this.ReturnValue = 1;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~HyperLinkClickedEventArgs()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // The native variant wrapper is released only on an explicit Dispose.
                    _tooltipTextWrapper.Dispose();
                }
                disposed = true;
            }
        }

        internal LlHyperLinkClicked CallbackData { get { return _callbackData; } }
        public LlHyperlinkAction Action { get { return (LlHyperlinkAction)_callbackData.Action; } }

        public string TooltipText
        {
            get { return _tooltipText; }
            set
            {
                _tooltipText = value;
                // Keeps the cached string and the native variant in step, so a value set by a
                // handler is also visible to the native side through the wrapper.
                _tooltipTextWrapper.Object = value;
            }
        }

        public string Protocol { get { return _callbackData.Protocol; } }
        public string Data { get { return _callbackData.Data; } }
        public int ReturnValue { get; set; }
    }
}
