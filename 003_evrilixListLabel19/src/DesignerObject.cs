/*
 * Adapts a .NET component to the engine's designer-object interface, so a custom object can be
 * placed, edited, measured and drawn in the designer and in print jobs. The engine calls the
 * explicit IDesignerObject methods, and many of them turn into .NET events (draw, edit, create,
 * height query, reset, option strings) whose handlers do the work and write results back through
 * the event args. Calls share state: the job handle from SetLLJob, the notify sink from
 * SetNtfySink, the PrintFinished flag updated by draw handlers, and a cached height answer that is
 * cleared after each Show. Per-object settings live in an untyped dictionary that GetParameters
 * and SetParameters serialize to and from engine streams. Clones the engine requests are tracked
 * per thread so that Dispose can release them.
 */
namespace evrilix.ListLabel19 {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Runtime.InteropServices;
    using evrilix.ListLabel19.DesignerExtensions;
    using System.Collections.Generic;
    using System.Threading;

    [DefaultEvent("DrawDesignerObject")]
    [DebuggerDisplay("Custom List & Label Object ( {ObjectName} )")]
    [DefaultProperty("ObjectName")]
    [ToolboxItem(false)]
    [ToolboxBitmap(typeof(resfinder), "evrilix.ListLabel19.ListLabel.bmp")]
    [CLSCompliant(true)]
    [DesignTimeVisible(true)]
    [ComVisible(true)]
    public class DesignerObject : Component, IDesignerObject, IPropertyEnumeration {
        #region Variables
        /// <summary>
        /// COM HRESULT for "not implemented", returned by each interface method this class does not
        /// support.
        /// </summary>
        private const int E_NOTIMPL = unchecked((int)0x80004001);
        /// <summary>
        /// Option number that SetOption matches, through a cast to LlxObjectOptions, as the signal
        /// that initialization is finished.
        /// </summary>
        private const int InitializationFinishedOption = 100;

        private string _objectName = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// Reference device context received through the PrinterDC option of SetOption; it is
        /// passed to draw handlers alongside the target DC.
        /// </summary>
        private IntPtr _refhDC;
        /// <summary>
        /// Set by SetNtfySink and used only by UpdateView, so UpdateView cannot work before a sink
        /// has been supplied.
        /// </summary>
        private IDesignerObjectNotifySink _ntfySink;
        /// <summary>
        /// Free-form per-object settings. GetParameters writes this whole table to the engine
        /// stream and SetParameters replaces it with the table read back, so every value must be
        /// serializable by BinaryFormatter.
        /// </summary>
        internal IDictionary _objectProperties = new Hashtable();
        private DesignerPropertyCollection _designerProperties;
        private bool disposed;
        /// <summary>
        /// Clones created through IDesignerObject.Clone, keyed by the managed thread id of the
        /// creating thread, so Dispose releases only the clones from the disposing thread.
        /// </summary>
        private Dictionary<int, List<DesignerObject>> _clones = new Dictionary<int, List<DesignerObject>>();
        #endregion

        public DesignerObject() {
            // Defaults to a 12 pt generic sans-serif font; SetFont replaces it when the designer
            // picks a font.
            Font = new Font(FontFamily.GenericSansSerif, 12, GraphicsUnit.Point);
            AllowPageBreak = false;
            PrintFinished = false;
            SupportsContentDialog = true;

            // The collection is bound to this instance; Clone builds a separate one bound to the
            // clone instead of sharing this one.
            DesignerProperties = new DesignerPropertyCollection(this);
        }

        /// <summary>
        /// The job the engine hosts this object in, handed over by SetLLJob.
        /// </summary>
        [Browsable(false)]
        protected int JobHandle { get; private set; }

        /// <summary>
        /// The export format of the running print job, for example "PRV" for the preview.
        /// </summary>
        [Browsable(false)]
        public string ExportFormat {
            get {
                // Queried live from the engine on each read, so the value follows the job set by
                // SetLLJob; before that call the handle is 0.
                return LlCore.LlPrintGetOptionString(JobHandle, (int)LlPrintOptionString.Export);
            }
        }

        /// <summary>
        /// True when the page being printed lies outside the pages chosen for printing.
        /// </summary>
        [Browsable(false)]
        public bool PageIsOutOfPrintingRange {
            get {
                // Both bounds are inclusive. Example: page index 5 with first page 2 and last page
                // 4 gives true, and page 3 gives false.
                int page = LlCore.LlPrintGetOption(JobHandle, LlPrintOption.PageIndex);
                return page < LlCore.LlPrintGetOption(JobHandle, LlPrintOption.FirstPage) || page > LlCore.LlPrintGetOption(JobHandle, LlPrintOption.LastPage);
            }
        }

        /// <summary>
        /// Set to true by the constructor; GetOption answers code 28 from it.
        /// </summary>
        public bool SupportsContentDialog { get; set; }

        #region Dispose
        protected override void Dispose(bool disposing) {
            if(!disposed) {
                if(disposing) {
                    // Only clones registered by the calling thread are disposed; clones that
                    // another thread created stay in _clones.
                    DisposeAllClonesForCurrentThread();
                }

                base.Dispose(disposing);
                // The flag turns later calls into no-ops, so a second Dispose touches neither the
                // clones nor the base component again.
                disposed = true;
            }
        }
        #endregion

        #region UnitSystem
        [Browsable(false)]
        public LlUnits UnitSystem {
            get {
                // Reads job option 4 on each access and casts it to LlUnits; nothing is cached.
                return (LlUnits)LlCore.LlGetOption(JobHandle, 4);
            }
        }
        #endregion

        int IDesignerObject.SetLLJob(int hLLJob, int pLLBase) {
            // Kept for every later engine query in this class (export format, page range, units,
            // and the scale flag in GetVarSizeInfo); pLLBase is not stored.
            JobHandle = hLLJob;
            return 0;
        }

        int IDesignerObject.GetName(out string pbsName) {
            // A missing name is reported by throwing ListLabelException instead of returning an
            // error code; GetDescr and GetIcon do the same for their values.
            if (string.IsNullOrEmpty(ObjectName))
                throw new ListLabelException("ObjectName property can't be null nor empty");

            pbsName = ObjectName;
            return 0;
        }

        int IDesignerObject.GetDescr(out string pbsDescr) {
            if (string.IsNullOrEmpty(Description))
                throw new ListLabelException("Description property can't be null nor empty");

            pbsDescr = Description;

            return 0;
        }

        int IDesignerObject.GetIcon(out IntPtr phIcon) {
            if (Icon == null)
                throw new ListLabelException("Icon property can't be null");

            // Passes the handle owned by the Icon object itself; no copy of the icon is made.
            phIcon = Icon.Handle;

            return 0;
        }

        int IDesignerObject.IsProjectSupported(int nProjType, out bool pbSupported) {
            // Every project type is accepted; nProjType is never inspected.
            pbSupported = true;

            return 0;
        }

        int IDesignerObject.SetOption(int nOption, int nValue) {
            // Options not listed below are accepted and ignored, and the method reports success in
            // every case.
            LlxObjectOptions option = (LlxObjectOptions)nOption;
            switch(option) {
                case LlxObjectOptions.PrinterDC:
                    _refhDC = (IntPtr)nValue;
                    break;

                case LlxObjectOptions.Placement:
                    // Any value other than 1 clears IsInTableCell, so the flag tracks the latest
                    // placement reported.
                    IsInTableCell = nValue == 1; //1 = inside table cell             
                    break;

                case (LlxObjectOptions)InitializationFinishedOption:
                    OnInitializationFinished();
                    break;
            }
            return 0;
        }
        int IDesignerObject.GetOption(int nOption, out IntPtr pnValue) {
            // Numeric option codes are answered from fixed values or from properties. Codes 4, 5,
            // 14, 19 and 26 answer 1, while 25 and every code not listed answer 0.
            switch(nOption) {
                case 4:
                case 5:
                case 14:
                case 19:
                case 26:
                    pnValue = (IntPtr)1;
                    break;

                case 18:
                    // Mirrors AllowPageBreak as 1 or 0.
                    if(AllowPageBreak)
                        pnValue = (IntPtr)1;
                    else
                        pnValue = (IntPtr)0;
                    break;

                case 25:
                    pnValue = (IntPtr)0;
                    break;

                case 28:
                    // Inverted relative to the property: 0 when a content dialog is supported, 1
                    // when it is not.
                    pnValue = SupportsContentDialog ? (IntPtr)0 : (IntPtr)1;
                    break;

                case 38:
                    // Each query makes a new Bitmap copy of the image and a new HBITMAP from it,
                    // and the answer is a zero handle when no image is set. Option 39 does the
                    // same with the large image.
                    pnValue = SmallRibbonImage != null ? new Bitmap(SmallRibbonImage).GetHbitmap() : IntPtr.Zero;
                    break;

                case 39:
                    pnValue = LargeRibbonImage != null ? new Bitmap(LargeRibbonImage).GetHbitmap() : IntPtr.Zero;
                    break;

                default:
                    pnValue = (IntPtr)0;
                    break;
            }
            return 0;
        }
        int IDesignerObject.SetOptionString(string sOption, string sText) {
            // Every string option is forwarded unfiltered to SetOptionString handlers, and 0 is
            // returned whatever they do.
            OnSetOptionString(new SetOptionStringEventArgs(sOption, sText));
            return 0;
        }
        int IDesignerObject.GetOptionString(string sOption, out string psText) {
            // Starts empty so that every path leaves the out value defined.
            psText = string.Empty;
            // This option name returns 1 with empty text. Any name other than this one and
            // TooltipDescr returns 0 with empty text.
            if(sOption == "LL.MouseMove.HelpString")
                return 1;
            else if(sOption == "TooltipDescr") {
                // TooltipDescription has no initializer, so this is null until the property is
                // set.
                psText = TooltipDescription;
                return 0;
            }

            return 0;
        }

        int IDesignerObject.SetParameters(object pUnk) {
            try {
                // The engine stream is rewound to offset 0 from origin 0 before reading, so
                // deserialization starts at the beginning of the stored table.
                ILlStream stream = (ILlStream)pUnk;
                long newPosition;
                stream.Seek(0, 0, out newPosition);

                using(LlMemoryStream managedStream = new LlMemoryStream(stream)) {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // Type lookup during deserialization goes through StoredValueBinder, which is
                    // given the assembly that contains this object's runtime type.
                    formatter.Binder = new StoredValueBinder(GetType().Assembly);
                    // The dictionary is replaced, not merged, so a reference obtained earlier from
                    // ObjectProperties still points at the old table.
                    _objectProperties = (IDictionary)formatter.Deserialize(managedStream);
                }
            }
            catch {
            }
            // An exception while reading leaves the previous table in place, and 0 is returned
            // either way.
            return 0;
        }

        int IDesignerObject.GetParameters(object pUnk) {
            // Serializes the whole table into the engine stream; no Seek is issued here, unlike in
            // SetParameters.
            using(LlMemoryStream managedStream = new LlMemoryStream((ILlStream)pUnk)) {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(managedStream, _objectProperties);
            }
            return 0;
        }

        internal void DisposeAllClonesForCurrentThread() {
            // Only this thread's entry is touched; lists registered by other threads are left as
            // they are.
            int id = Thread.CurrentThread.ManagedThreadId;
            if(!_clones.ContainsKey(id)) {
                return;
            }

            List<DesignerObject> list = _clones[id];
            foreach(DesignerObject _clone in list) {
                _clone.Dispose();
            }

            // The entry is removed after disposal, so a repeated call finds nothing and returns
            // early.
            _clones.Remove(id);
        }

        int IDesignerObject.Clone([MarshalAs(UnmanagedType.IUnknown)] out object ppNewObj)
        {
            // MemberwiseClone copies every field, so the clone starts out sharing this object's
            // dictionary, property collection, clone registry, sink and job handle. The steps
            // below replace the shared collections.
            ppNewObj = MemberwiseClone();
            DesignerObject clone = ppNewObj as DesignerObject;
            if (clone != null)
            {
                // A new table holding the same keys and value references, which is a shallow copy:
                // mutable values are still shared with the source object.
                clone._objectProperties = new Hashtable();
                foreach (object key in ObjectProperties.Keys)
                {
                    clone.ObjectProperties.Add(key, ObjectProperties[key]);
                }

                // Each DesignerProperty is cloned and re-parented, so the clone's collection holds
                // its own instances whose Parent is the clone.
                clone.DesignerProperties = new DesignerPropertyCollection(clone);

                foreach (DesignerProperty p in DesignerProperties)
                {
                    DesignerProperty c = p.Clone();
                    c.Parent = clone;
                    clone.DesignerProperties.Add(c);
                }
            }

            // Handlers run before the clone's registry is reset, so during the event the clone
            // still shares this object's _clones dictionary.
            OnPostCloneDesignerObject(new PostCloneDesignerObjectEventArgs(clone));

            // The clone gets its own empty registry. It is then recorded in this object's registry
            // under the current thread id, so disposing this object on the same thread also
            // disposes the clone.
            clone._clones = new Dictionary<int, List<DesignerObject>>();
            if(_clones.ContainsKey(Thread.CurrentThread.ManagedThreadId)) { 
                _clones[Thread.CurrentThread.ManagedThreadId].Add(clone);
            } else {
                List<DesignerObject> list = new List<DesignerObject>();
                list.Add(clone);
                _clones.Add(Thread.CurrentThread.ManagedThreadId, list);
            }

            return 0;
        }
        int IDesignerObject.FirstCreation(IntPtr hWndParent) {
            // The args are disposed as soon as the handlers return, so handlers must not keep
            // them.
            using(CreateDesignerObjectEventArgs e = new CreateDesignerObjectEventArgs(hWndParent)) {
                OnCreateDesignerObject(e);
            }

            return 0;
        }
        int IDesignerObject.GetMinDimensionsSCM(bool bForNew, ref int ptMinSize) {
            return E_NOTIMPL;
        }

        int IDesignerObject.Show(IntPtr hDC, ref RECT prcPaint, IntPtr hExportProfJob, IntPtr hExportProfList, int nExportVerbosity, int nDestination, bool bSelected)
        {
            // For destination codes of 2 or higher, once PrintFinished is set, the paint rectangle
            // is collapsed to zero height (bottom set to top) and no draw event is raised.
            if (PrintFinished && nDestination >= 2)
            {
                prcPaint.bottom = prcPaint.top;
                return 0;
            }

            // The two flags after PrintFinished split the destination code at 2: the first is true
            // below 2, the second at 2 and above.
            using (DrawDesignerObjectEventArgs e = new DrawDesignerObjectEventArgs(hDC, _refhDC, (Rectangle)prcPaint, PrintFinished, nDestination < 2, nDestination >= 2))
            {
                OnDrawDesignerObject(e);
                // Handlers report completion and the area they actually used through the args;
                // both values are copied back, and the rectangle returns to the engine through
                // prcPaint.
                PrintFinished = e.PrintFinished;
                prcPaint = (RECT)e.ClipRectangle;
            }

            // Clears the height cache so that the next GetVarSizeInfo asks the handlers again
            // instead of repeating the answer from before this draw.
            _varSizeKnown = false;
            return 0;
        }

        int IDesignerObject.GetTrueRect(ref RECT prc) {
            return E_NOTIMPL;
        }

        int IDesignerObject.GetErrorcode() {
            return 0;
        }

        int IDesignerObject.AllowPageBreak() {
            // Inverted convention: 0 means page breaks are allowed and 1 means they are not.
            if(AllowPageBreak)
                return 0;

            return 1;
        }

        int IDesignerObject.ResetPrintState() {
            EventArgs eventArgs = new EventArgs();
            // Unlike ForceResetPrintState, this method raises no PrintStartDesignerObject event.
            OnResetPrintState(eventArgs);
            PrintFinished = false;

            return 0;
        }

        int IDesignerObject.ForceResetPrintState() {
            // The engine forces the reset when a print job starts.
            EventArgs eventArgs = new EventArgs();
            // Print-start handlers run before reset handlers, and both receive the same EventArgs
            // instance.
            OnPrintStartDesignerObject(eventArgs);
            OnResetPrintState(eventArgs);
            PrintFinished = false;

            return 0;
        }

        int IDesignerObject.PrintWaiting() {
            // PrintWaiting and PrintUnfinished answer 0 while printing is not finished and 1
            // afterwards; PrintFinished and PrintPastFinished below answer the opposite way.
            if(!PrintFinished)
                return 0;


            return 1;
        }

        int IDesignerObject.PrintUnfinished() {
            if(!PrintFinished)
                return 0;

            return 1;
        }

        int IDesignerObject.PrintFinished() {
            if(PrintFinished)
                return 0;

            return 1;
        }

        int IDesignerObject.PrintPastFinished() {
            if(PrintFinished)
                return 0;

            return 1;
        }

        int IDesignerObject.SetNtfySink(object pNtfySink) {
            // Kept for UpdateView; a null argument leaves the object with no sink.
            _ntfySink = (IDesignerObjectNotifySink)pNtfySink;

            return 0;
        }

        int IDesignerObject.Edit(IntPtr hWnd, PointInt ptMouse) {
            using(EditDesignerObjectEventArgs e = new EditDesignerObjectEventArgs(hWnd)) {
                OnEditDesignerObject(e);
                // The view is refreshed immediately after every edit, and HasChanged from the
                // handler decides whether the refresh is reported as a change.
                UpdateView(e.HasChanged, true);
            }

            return 0;
        }

        int IDesignerObject.ClearEditPartInfo() {
            return E_NOTIMPL;
        }

        int IDesignerObject.CanEditPart(PointInt ptMouse, IntPtr phMenu) {
            return E_NOTIMPL;
        }

        int IDesignerObject.EditPart(IntPtr hWnd, PointInt ptMouse, int nMenuID) {
            return E_NOTIMPL;
        }

        int IDesignerObject.CancelEditPart() {
            return E_NOTIMPL;
        }

        int IDesignerObject.OnDragDrop(IntPtr pDataObj, int grfKeyState, PointInt p, IntPtr pdwEffect, bool bQuery) {
            return E_NOTIMPL;
        }

        int IDesignerObject.IsSetFontSupported(out bool pbSupported) {
            pbSupported = true;
            return 0;
        }

        int IDesignerObject.SetFont(IntPtr pLF, int nSize, IntPtr rgbColor) {
            // Builds the font from the LOGFONT pointer alone; nSize and rgbColor are not used.
            Font = Font.FromLogFont(pLF);
            return 0;
        }

        int IDesignerObject.OnObject(IntPtr hDC, PointInt ptMouse) {
            return E_NOTIMPL;
        }

        int IDesignerObject.InObject(IntPtr hDC, PointInt ptMouse) {
            return E_NOTIMPL;
        }

        int IDesignerObject.CalcDistanceToFrame(IntPtr hDC, PointInt ptMouse, ref int pnDistance) {
            return E_NOTIMPL;
        }

        int IDesignerObject.OnMouseMove(IntPtr hDC, PointInt ptMouse, ref IntPtr phCrs) {
            return E_NOTIMPL;
        }

        int IDesignerObject.OnMouseLButton(IntPtr hDC, PointInt ptMouse, IntPtr hWnd) {
            return E_NOTIMPL;
        }

        int IDesignerObject.OnDeclareChartRow(string sActiveTable) {
            return E_NOTIMPL;
        }

        int IDesignerObject.CanCreateObjectFromType(int nLLType, string sVarName, [MarshalAs(UnmanagedType.LPStruct)] ref RECT prcCreate) {
            return E_NOTIMPL;
        }

        /// <summary>
        /// Cache for GetVarSizeInfo: once heights have been computed, repeated queries reuse them
        /// until Show clears _varSizeKnown.
        /// </summary>
        bool _varSizeKnown;
        int _lastMinHeight;
        int _lastIdealHeight;


        int IDesignerObject.GetVarSizeInfo(IntPtr hDC, IntPtr prcSpaceAvailable, ref int pnMinHeight, ref int pnIdealHeight)
        {

            // Three cases apply when nothing is cached. With a space rectangle, the handlers
            // compute the heights and the result is cached. With no rectangle and a minimum height
            // of int.MaxValue, the answer is 0 if printing has finished and 1 otherwise. In every
            // other case the incoming values are returned unchanged.
            if (!_varSizeKnown)
            {
                if (prcSpaceAvailable != IntPtr.Zero)
                {
                    // The rectangle arrives as a native pointer and is copied into a managed RECT
                    // before being converted to a Rectangle.
                    RECT rect = (RECT)Marshal.PtrToStructure(prcSpaceAvailable, typeof(RECT));
                    // The incoming heights seed the args, so a handler that sets nothing returns
                    // them as they came. The last argument is true when job option 16 is 2 or
                    // more.
                    using (GetFieldHeightInformationEventArgs e = new GetFieldHeightInformationEventArgs(hDC, (Rectangle)rect, pnMinHeight, pnIdealHeight, LlCore.LlGetOption(JobHandle, 16) >= 2))
                    {
                        OnGetFieldHeightInformation(e);
                        pnMinHeight = e.MinimalHeight;
                        pnIdealHeight = e.IdealHeight;
                        _lastIdealHeight = e.IdealHeight;
                        _lastMinHeight = e.MinimalHeight;
                    }

                    _varSizeKnown = true;
                }
                else if (pnMinHeight == int.MaxValue)
                {
                    if (PrintFinished)
                    {
                        pnMinHeight = 0;
                    }
                    else
                    {
                        pnMinHeight = 1;
                    }
                }
            }
            else
            {
                // Cached values answer every call until the next Show, even when the available
                // space differs.
                pnMinHeight = _lastMinHeight;
                pnIdealHeight = _lastIdealHeight;
            }

            return 0;
        }

        #region Properties
        [DefaultValue("")]
        [Category("Designer")]
        [Description("Name of the designer object")]
        public string ObjectName {
            get {
                return _objectName;
            }
            set {
                _objectName = value;
            }
        }

        [Category("Designer")]
        [DefaultValue("")]
        [Description("Description of the designer object")]
        public string Description {
            get {
                return _description;
            }
            set {
                _description = value;
            }
        }

        /// <summary>
        /// Private completion flag. Show sets it from the draw handlers, both reset methods clear
        /// it, and the Print* queries, Show and GetVarSizeInfo read it.
        /// </summary>
        bool PrintFinished { get; set; }

        [Category("Designer")]
        [DefaultValue(false)]
        public bool AllowPageBreak { get; set; }

        [Category("Designer")]
        [DefaultValue(null)]
        [Description("Icon for the designer object (16x16 pixels)")]
        public Icon Icon { get; set; }

        [Category("Designer")]
        [DefaultValue(null)]
        [Description("Small ribbon image for the designer object (PNG with alpha, 16x16 pixels)")]
        public Image SmallRibbonImage { get; set; }

        [Category("Designer")]
        [DefaultValue(null)]
        [Description("Large ribbon image for the designer object (PNG with alpha, 32x32 pixels)")]
        public Image LargeRibbonImage { get; set; }

        [Description("Ribbon tooltip description")]
        [DefaultValue("")]
        [Category("Designer")]
        public string TooltipDescription { get; set; }

        [DefaultValue(null)]
        [Description("Font for the designer object")]
        [Category("Designer")]
        public Font Font { get; set; }

        [Browsable(false)]
        public IDictionary ObjectProperties {
            get {
                return _objectProperties;
            }
        }

        [Browsable(false)]
        public bool IsInTableCell { get; private set; }

        #endregion

        #region Events
        [Browsable(false)]
        public event PostCloneDesignerObjectHandler PostCloneDesignerObject;
        protected virtual void OnPostCloneDesignerObject(PostCloneDesignerObjectEventArgs e) {
            if(PostCloneDesignerObject != null)
                PostCloneDesignerObject(this, e);
        }

        [Description("Allows to draw your custom designer object")]
        [Browsable(true)]
        public event DrawDesignerObjectHandler DrawDesignerObject;
        protected virtual void OnDrawDesignerObject(DrawDesignerObjectEventArgs e) {
            if(DrawDesignerObject != null)
                DrawDesignerObject(this, e);
        }

        [Browsable(true)]
        [Description("Allows to edit your custom designer object")]
        public event EditDesignerObjectHandler EditDesignerObject;
        protected virtual void OnEditDesignerObject(EditDesignerObjectEventArgs e) {
            if(EditDesignerObject != null)
                EditDesignerObject(this, e);
        }

        [Description("Occurs if an object is firstly placed on the workspace")]
        [Browsable(true)]
        public event CreateDesignerObjectHandler CreateDesignerObject;
        protected virtual void OnCreateDesignerObject(CreateDesignerObjectEventArgs e) {
            if(CreateDesignerObject != null)
                CreateDesignerObject(this, e);
        }

        [Browsable(true)]
        public event ResetPrintStateDesignerObjectHandler ResetPrintState;
        protected virtual void OnResetPrintState(EventArgs e) {
            if(ResetPrintState != null)
                ResetPrintState(this, e);
        }

        [Browsable(true)]
        public event EventHandler<EventArgs> PrintStartDesignerObject;
        protected virtual void OnPrintStartDesignerObject(EventArgs e) {
            if(PrintStartDesignerObject != null)
                PrintStartDesignerObject(this, e);
        }

        [Browsable(true)]
        public event EventHandler<SetOptionStringEventArgs> SetOptionString;
        protected virtual void OnSetOptionString(SetOptionStringEventArgs e) {
            if(SetOptionString != null)
                SetOptionString(this, e);
        }

        [Browsable(true)]
        public event GetFieldHeightInformationHandler GetFieldHeightInformation;
        protected virtual void OnGetFieldHeightInformation(GetFieldHeightInformationEventArgs e) {
            if(GetFieldHeightInformation != null)
                GetFieldHeightInformation(this, e);
        }

        public event EventHandler<EventArgs> InitializationFinished;
        protected virtual void OnInitializationFinished() {
            // Copying the delegate into a local before the null check stops a handler removed on
            // another thread from causing a null invocation.
            EventHandler<EventArgs> handler = InitializationFinished;

            if(handler != null)
                handler(this, new EventArgs());
        }
        #endregion

        #region New
        /// <summary>
        /// Shorthand that requests a non-immediate update.
        /// </summary>
        public void UpdateView(bool changed) {
            UpdateView(changed, false);
        }

        public void UpdateView(bool changed, bool immediate) {
            // A change is signalled to the sink as 2 and no change as 0; this needs a sink from
            // SetNtfySink.
            _ntfySink.UpdateView(changed ? 2 : 0, immediate);
        }

        #endregion

        #region IPropertyEnumeration Members
        public DesignerPropertyCollection DesignerProperties {
            get {
                return _designerProperties;
            }
            private set {
                _designerProperties = value;
            }
        }

        private IEnumerator<DesignerProperty> _designerPropertyEnumerator;
        /// <summary>
        /// Hands out one property per call whatever size asks for. When the collection is exhausted
        /// it returns null with count 0 and drops the enumerator, so the next call starts a fresh
        /// pass.
        /// </summary>
        void IPropertyEnumeration.Next(int size, out object property, out int count) {
            if(_designerPropertyEnumerator == null) {
                _designerPropertyEnumerator = DesignerProperties.GetEnumerator();
            }

            if(_designerPropertyEnumerator.MoveNext()) {
                property = _designerPropertyEnumerator.Current;
                count = 1;
            }
            else {
                property = null;
                count = 0;

                _designerPropertyEnumerator.Dispose();
                _designerPropertyEnumerator = null;
            }
        }

        void IPropertyEnumeration.Skip(int value) {
            // Skipping is not supported and throws NotSupportedException; Clone below does the
            // same.
            throw new NotSupportedException();
        }

        void IPropertyEnumeration.Reset() {
            // Does nothing when no pass is in progress, because Next creates the enumerator only
            // on demand.
            if(_designerPropertyEnumerator != null)
                _designerPropertyEnumerator.Reset();
        }

        IPropertyEnumeration IPropertyEnumeration.Clone() {
            throw new NotSupportedException();
        }

        #endregion
    }

    /// <summary>
    /// Carries the available space and a Graphics for the engine's DC into
    /// GetFieldHeightInformation handlers, which write MinimalHeight and IdealHeight back.
    /// </summary>
    public class GetFieldHeightInformationEventArgs : EventArgs, IDisposable {
        #region Variables
        Rectangle _rectangle;
        Graphics _graphics;
        bool disposed;
        #endregion

        public GetFieldHeightInformationEventArgs(IntPtr hDC, Rectangle rectangle, int pnMinHeight, int pnIdealHeight, bool scale) {
            _rectangle = rectangle;
            // The Graphics is created from the same DC as both target and reference and is scaled
            // when scale is true. These args own it and dispose it with themselves.
            _graphics = GDIPlusHelper.GetGraphicsFromhDC(hDC, hDC, rectangle, scale);
            MinimalHeight = pnMinHeight;
            IdealHeight = pnIdealHeight;
        }

        #region Properties
        public int MinimalHeight { get; set; }
        public int IdealHeight { get; set; }

        public Rectangle AvailableSpace {
            get {
                return _rectangle;
            }
        }

        public Graphics Graphics {
            get {
                return _graphics;
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose() {

            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~GetFieldHeightInformationEventArgs() {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing) {
            // The finalizer passes false, so only an explicit Dispose releases the Graphics, and
            // repeated calls are ignored.
            if(disposing && !this.disposed) {
                _graphics.Dispose();
                disposed = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Passed to PostCloneDesignerObject handlers so they can adjust the new copy, whose property
    /// table and property collection are already separate from the source.
    /// </summary>
    public class PostCloneDesignerObjectEventArgs : EventArgs {
        private DesignerObject _clone;
        public PostCloneDesignerObjectEventArgs(DesignerObject clone) {
            _clone = clone;
        }

        #region Properties
        public DesignerObject Clone {
            get {
                return _clone;
            }
        }
        #endregion
    }
}
