/*
 * Hosts a rich-text editor object that the parent ListLabel component's Core creates and drives,
 * inside a Windows Forms control. It registers itself as the editor's event sink and turns the
 * native callbacks into TextChanged, KeyDown, KeyUp, KeyPress and SelectionChanged.
 * ParentComponent has to be set before the window handle exists, because Handle_Created creates
 * the native object, attaches the sink, pushes any content buffered before then and opens the
 * editor inside this window. The selection properties bypass Core and exchange a CHARRANGE
 * directly with the underlying rich edit window through SendMessage. Dispose detaches the sink and
 * deletes the native object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// A rich text editing control encapsulating the Windows control.
    /// </summary>
    [ComVisible(true)]
    [Description("A rich text editing control encapsulating the Windows control.")]
    [DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(resfinder), "evrilix.ListLabel19.ListLabel.bmp")]
    [ToolboxItem(true)]
    [CLSCompliant(true)]
    [DefaultBindingProperty("")]
    public class ListLabelRTFControl : Control, evrilix.ListLabel19.ILlRtfEventSink
    {
        /// <summary>
        /// Native editor object; it stays zero until Handle_Created and is reset to zero by
        /// Dispose.
        /// </summary>
        private IntPtr _handle = IntPtr.Zero;
        /// <summary>
        /// Rich edit window handle, fetched on first use by RtfControlHandle and then cached.
        /// </summary>
        private IntPtr _rtfControlHandle = IntPtr.Zero;
        private ListLabel _parentComponent;
        private LlRTFTextMode _textMode;
        private LlRTFContentMode _contentMode;
        /// <summary>
        /// True from construction until Handle_Created succeeds; while it is true the Content
        /// setter only buffers.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// Holds text assigned to Content before the native object exists; Handle_Created passes it
        /// on.
        /// </summary>
        private string _bufferedContent;

        #region events
        /// <summary>Fires when the selection changed in the text editing control.</summary>
        /// <event cref="SelectionChanged" />
        public event EventHandler<EventArgs> SelectionChanged;
        #endregion events

        #region ILLRTFEventSink members

        /// <summary>
        /// A content change reported by the native editor is raised as the standard TextChanged
        /// event.
        /// </summary>
        void ILlRtfEventSink.OnContentsChanged()
        {
            OnTextChanged(new EventArgs());
        }

        /// <summary>
        /// The low byte is the key code and three high bits add modifiers; for example 0x800041
        /// gives Keys.A | Keys.Control.
        /// </summary>
        private static Keys MapKeyCodeToKeys(int keyCode)
        {
            Keys key = (Keys)(keyCode & 0xFF);
            if ((keyCode & 0x800000) != 0)
                key |= Keys.Control;
            if ((keyCode & 0x80000) != 0)
                key |= Keys.Shift;
            if ((keyCode & 0x8000000) != 0)
                key |= Keys.Alt;
            return key;
        }

        /// <summary>
        /// type, min and max are not passed on; subscribers only learn that the selection changed.
        /// </summary>
        void ILlRtfEventSink.OnSelectionChanged(int type, int min, int max)
        {
            EventHandler<EventArgs> handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the control's KeyDown and returns whether a handler set SuppressKeyPress; lParam
        /// is not used.
        /// </summary>
        bool ILlRtfEventSink.OnKeyDown(int keyCode, int lParam)
        {
            KeyEventArgs e = new KeyEventArgs(MapKeyCodeToKeys(keyCode));

            OnKeyDown(e);

            return e.SuppressKeyPress;
        }

        bool ILlRtfEventSink.OnKeyUp(int keyCode, int lParam)
        {
            KeyEventArgs e = new KeyEventArgs(MapKeyCodeToKeys(keyCode));

            OnKeyUp(e);

            return e.SuppressKeyPress;
        }

        /// <summary>
        /// Raises KeyPress for the character and returns whether a handler marked it Handled.
        /// </summary>
        bool ILlRtfEventSink.OnChar(int character, int lParam)
        {
            KeyPressEventArgs e = new KeyPressEventArgs((char)character);

            OnKeyPress(e);

            return e.Handled;
        }

        /// <summary>
        /// Dialog keys are not forwarded to handlers, and false is always returned.
        /// </summary>
        bool ILlRtfEventSink.OnDialogKey(bool down, int keyCode, int lParam)
        {
            return false;
        }

        #endregion ILLRTFEventSink members


        #region initialisation + destruction
        /// <summary>
        /// Shared by both constructors; the defaults set here match the DefaultValue attributes on
        /// TextMode and ContentMode.
        /// </summary>
        private void Init()
        {
            _initializing = true;
            _textMode = LlRTFTextMode.RTF;
            _contentMode = LlRTFContentMode.Raw;
            _bufferedContent = "";
            HandleCreated += Handle_Created;
        }

        /// <summary>Create a new instance and add it to the container.</summary>
        /// <param name="container">The container with other components.</param>
        public ListLabelRTFControl(System.ComponentModel.IContainer container)
        {
            Init();
            container.Add(this);
        }

        /// <summary>Create a new instance.</summary>
        public ListLabelRTFControl()
        {
            Init();
        }

        /// <summary>The handle of the internal object instance.</summary>
        public IntPtr ObjectInstance
        {
            get { return _handle; }
        }

        /// <summary>Disposes managed and unmanaged resources.</summary>
        /// <param name="disposing">Indicates whether the object is disposed or simply close.</param>
        protected override void Dispose(bool disposing)
        {
            // Only a native object that was actually created is released, and this control is
            // detached as its sink first.
            if (_handle != IntPtr.Zero)
            {
                _parentComponent.Core.LlRTFEditorSetEventSink(_handle, IntPtr.Zero);
                _parentComponent.Core.LlRTFDeleteObject(_handle);
                _handle = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }

        private void Handle_Created(object sender, EventArgs e)
        {
            // Without a parent this throws at run time, but in the designer it just returns, which
            // leaves _initializing true so Content keeps buffering.
            if (_parentComponent == null)
            {
                if (!this.DesignMode)
                    throw new NoParentComponentException("ListLabelRTFControl needs ParentComponent of type ListLabel.");
                else
                    return;
            }

            // Cleared before Content is assigned below so the buffered text reaches the native
            // object instead of being buffered again, except in design mode.
            _initializing = false;
            _handle = _parentComponent.Core.LlRTFCreateObject();

            // GetIUnknownForObject adds a COM reference; the Release after handing the pointer to
            // the editor balances that reference.
            IntPtr ptr = System.Runtime.InteropServices.Marshal.GetIUnknownForObject(this);
            _parentComponent.Core.LlRTFEditorSetEventSink(_handle, ptr);
            System.Runtime.InteropServices.Marshal.Release(ptr);

            // Set the content to the new component if it has been modified in initialisation state.
            Content = _bufferedContent;

            if (this.DesignMode)
            {
                try
                {
                    // In the designer every action is disabled and any failure is swallowed so the
                    // design surface keeps working.
                    _parentComponent.Core.LlRTFEditorProhibitAction(_handle, Int32.MaxValue); // all actions are deactivated per default

                    _parentComponent.Core.LlRTFEditObject(_handle, Handle, IntPtr.Zero, _parentComponent.AutoProjectType, false);
                }
                catch
                {
                }
            } 
            else
                _parentComponent.Core.LlRTFEditObject(_handle, Handle, IntPtr.Zero, _parentComponent.AutoProjectType, false);

        }

        /// <summary>
        /// Overrides creation parameters.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_CLIPCHILDREN keeps this control's painting from drawing over the editor's
                // child window.
                cp.Style = cp.Style | 0x02000000; // WS_CLIPCHILDREN
                return cp;
            }
        }
        #endregion initialisation + destruction

        #region parameter properties
        /// <summary>
        /// Parent component for the editor.
        /// </summary>
        [Browsable(true)]
        [Description("Parent component for the editor.")]
        public ListLabel ParentComponent
        {
            get { return _parentComponent; }
            // Registers the control with the parent's child list; this has to happen before the
            // handle is created, and a null value throws here.
            set
            {
                _parentComponent = value;
                _parentComponent.AddToChildList(this);
            }
        }

        /// <summary>
        /// Text mode for content property. Set 
        /// to Plain for Plain text, RTF otherwise.
        /// </summary>
        [Browsable(true)]
        [Description("Text mode for content property. Set to Plain for Plain text, RTF otherwise.")]
        [DefaultValue(LlRTFTextMode.RTF)]
        public LlRTFTextMode TextMode
        {
            get { return _textMode; }
            set { _textMode = value; }
        }

        /// <summary>
        /// Content mode for the content property.
        /// </summary>
        [Browsable(true)]
        [Description("Content mode for the content property.")]
        [DefaultValue(LlRTFContentMode.Raw)]
        public LlRTFContentMode ContentMode
        {
            get { return _contentMode; }
            set { _contentMode = value; }
        }

        /// <summary>
        /// Text content of the control.
        /// </summary>
        [Browsable(false)]
        [Description("Text content of the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Content
        {
            get
            {
                // Reads the full text from the native object using the current TextMode and
                // ContentMode.
                return _parentComponent.Core.LlRTFGetText(_handle, _textMode, _contentMode);
            }
            set
            {
                // Text is held back until Handle_Created and is always held in design mode.
                if (!_initializing && !this.DesignMode)
                    _parentComponent.Core.LlRTFSetText(_handle, value);
                else
                    _bufferedContent = value;
            }
        }

        /// <summary>Copy selected content to the clipboard.</summary>
        public void CopyToClipboard()
        {
            _parentComponent.Core.LlRTFCopyToClipboard(_handle);
        }
        #endregion parameter properties

        #region interface members
        /// <summary>Deletes the button with the specified index.</summary>
        /// <param name="buttonID">The ID of the button to prohibit.</param>
        public void ProhibitAction(int buttonID)
        {
            _parentComponent.Core.LlRTFEditorProhibitAction(_handle, buttonID);
        }

        /// <summary>Sends the specified message to perform an action.</summary>
        /// <param name="buttonID">The ID of the button to invoke.</param>
        public void InvokeAction(int buttonID)
        {
            _parentComponent.Core.LlRTFEditorInvokeAction(_handle, buttonID);
        }

        /// <summary>Deletes the button with the specified index.</summary>
        /// <param name="action">The action to prohibit.</param>
        public void ProhibitAction(LlRTFEditorAction action)
        {
            _parentComponent.Core.LlRTFEditorProhibitAction(_handle, (int)action);
        }

        /// <summary>Sends the specified message to perform an action.</summary>
        /// <param name="action">The action to invoke.</param>
        public void InvokeAction(LlRTFEditorAction action)
        {
            _parentComponent.Core.LlRTFEditorInvokeAction(_handle, (int)action);
        }
        #endregion interface members

        #region selection properties

        static class NativeMethods
        {
            [DllImport("User32.dll")]
            public static extern int SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
        }

        /// <summary>
        /// Bits combined by SelectedText; for example Plain text with Raw content gives 1 | 2 | 4 =
        /// 7.
        /// </summary>
        private static class RtfTextFlags
        {
            public const int Plain = 1;
            public const int Raw = 2;
            public const int Selection = 4;
        } // class RtfTextFlags

        /// <summary>
        /// Currently selected text without any markup.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue("")]
        public string SelectedText
        {
            get
            {
                // Without a parent there is no editor, so an empty string is returned rather than
                // calling Core.
                if (_parentComponent == null)
                    return string.Empty;

                return _parentComponent.Core.LlRTFGetText(_handle, (TextMode == LlRTFTextMode.Plain ? RtfTextFlags.Plain : 0) | (ContentMode == LlRTFContentMode.Raw ? RtfTextFlags.Raw : 0) | RtfTextFlags.Selection);
            }
            set
            {
                if (_parentComponent == null)
                    return;

                // Writes value only over the current selection, without touching TextMode or
                // ContentMode.
                _parentComponent.Core.LlRTFSetText(_handle, value, RtfTextFlags.Selection);
            }
        }

        /// <summary>
        /// The handle of the RichTextBox control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IntPtr RtfControlHandle
        {
            get 
            {
                // The rich edit window is looked up from the native object once and cached after
                // that.
                if (_rtfControlHandle == IntPtr.Zero)
                    _rtfControlHandle = _parentComponent.Core.LlRTFEditorGetRTFControlHandle(_handle);

                return _rtfControlHandle;
            }
        }

        private static class EM
        {
            public const uint EXSETSEL = 0x0437;
            public const uint EXGETSEL = 0x0434;
        } // class EM

        /// <summary>
        /// Its field layout has to match the native structure that EM_EXGETSEL and EM_EXSETSEL read
        /// and write; SelectionLength takes cpMax - cpMin as the length.
        /// </summary>
        private struct CHARRANGE
        {
            public int cpMin;           // First character of range
            public int cpMax;           // Last character of range
        }

        /// <summary>
        /// Copies the structure into unmanaged memory, lets the rich edit window fill it, copies it
        /// back and frees the memory in finally.
        /// </summary>
        private CHARRANGE? CurrentSelection
        {
            get
            {
                CHARRANGE cr = new CHARRANGE();
                IntPtr crPtr = IntPtr.Zero;

                try
                {
                    crPtr = Marshal.AllocHGlobal(Marshal.SizeOf(cr));
                    Marshal.StructureToPtr(cr, crPtr, true);
                    NativeMethods.SendMessage(RtfControlHandle, EM.EXGETSEL, IntPtr.Zero, crPtr);
                    cr = (CHARRANGE)Marshal.PtrToStructure(crPtr, typeof(CHARRANGE));

                    return cr;
                }
                finally
                {
                    Marshal.FreeHGlobal(crPtr);
                }
            }
            set
            {
                // A null selection is ignored and nothing is sent.
                if (value != null)
                {
                    CHARRANGE cr = (CHARRANGE)value;

                    IntPtr crPtr = IntPtr.Zero;

                    try
                    {
                        crPtr = Marshal.AllocHGlobal(Marshal.SizeOf(cr));
                        Marshal.StructureToPtr(cr, crPtr, true);
                        NativeMethods.SendMessage(RtfControlHandle, EM.EXSETSEL, IntPtr.Zero, crPtr);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(crPtr);
                    }
                }
            }
        }

        /// <summary>
        /// The start of the text currently selected.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionStart
        {
            get
            {
                CHARRANGE? cr = CurrentSelection;

                if (cr != null)
                    return ((CHARRANGE)cr).cpMin;

                return -1;
            }
            set
            {
                // Moves the selection but keeps its length: a selection of 5..8 with value 10
                // becomes 10..13.
                CHARRANGE? cr = CurrentSelection;

                if (cr != null)
                {
                    int len = ((CHARRANGE)cr).cpMax - ((CHARRANGE)cr).cpMin;

                    CHARRANGE newcr = new CHARRANGE();
                    newcr.cpMin = value;
                    newcr.cpMax = value + len;
                    CurrentSelection = newcr;
                }
            }
        }

        /// <summary>
        /// The number of characters selected.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionLength
        {
            get
            {
                CHARRANGE? cr = CurrentSelection;

                if (cr != null)
                    return ((CHARRANGE)cr).cpMax - ((CHARRANGE)cr).cpMin;

                return -1;
            }
            set
            {
                // Keeps the start and sets a new end: a selection of 5..8 with value 2 becomes
                // 5..7.
                CHARRANGE? cr = CurrentSelection;

                if (cr != null)
                {
                    CHARRANGE newcr = new CHARRANGE();
                    newcr.cpMin = ((CHARRANGE)cr).cpMin;
                    newcr.cpMax = ((CHARRANGE)cr).cpMin + value;
                    CurrentSelection = newcr;
                }
            }
        }
        #endregion
    } // class ListLabelRTFControl
}
