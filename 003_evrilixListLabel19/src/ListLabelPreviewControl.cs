/*
 * Hosts a native preview window inside a Windows Forms control and drives it entirely through
 * window messages. CreateParams swaps in the native viewer window class, and Init loads the native
 * libraries that match the process bitness. Public properties and methods become SETPROPERTY,
 * GETPROPERTY and other preview messages, sent through the SendMessageSynchronized overloads;
 * these use Invoke to move the call onto the control's thread when needed. When the handle is
 * created, the control registers GeneralLlStgsysCallback with the window and replays cached
 * settings. The callback answers toolbar queries from ToolbarButtons and raises PageChanged,
 * ButtonPress and LoadFinished. Attach and Detach tie the window to a ListLabel component's core.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Drawing;

namespace evrilix.ListLabel19
{
	/// <summary>
	/// The attributes make the control show up in the toolbox and designer with a bitmap that is
	/// looked up through resfinder.
	/// </summary>
	[ToolboxBitmap(typeof(global::resfinder),"evrilix.ListLabel19.ListLabel.bmp") ,CLSCompliant(true), DesignerCategory("Component"), ToolboxItem(true), DesignTimeVisible(true),Description("A control that displays preview files (*.LL).")]
	public class ListLabelPreviewControl : Control
	{
		/// <summary>
		/// Cached slideshow flag. The SlideshowMode getter returns this value and never asks the
		/// window.
		/// </summary>
		private bool m_bIsSlideshowMode;
		/// <summary>
		/// Returned by SaveAsFileName only in design mode. At run time the getter reads the value
		/// back from the window.
		/// </summary>
		private string m_sSaveAsFilename;
		/// <summary>
		/// Init sets this to true again, so the initializer and Init agree. Handle_Created pushes
		/// the value to the new window.
		/// </summary>
		private bool m_bShowToolbar = true;
		private bool m_bShowThumbnails = true;
		private bool m_bShowUnprintableArea;
		/// <summary>
		/// The initializer leaves this false, but Init sets it to true for every new instance.
		/// </summary>
		private bool m_bAllowRbuttonUsage;
		/// <summary>
		/// When set to DeleteFile, this adds bit 4 to the mode sent with a new file name and bit 1
		/// to the flags passed to Attach. Changing it has no effect until one of those runs again.
		/// </summary>
		LlPreviewControlCloseMode m_CloseMode;

		/// <summary>
		/// Matches AttachHandler so that Attach can run the association on the control's thread
		/// through Invoke.
		/// </summary>
		delegate void AttachDelegate(LlCore core, Int32 flags);
		AttachDelegate _attach;
		/// <summary>
		/// Invoke needs a delegate, so each SendMessageSynchronized overload has a delegate field
		/// of its own. Init binds each one to the handler with the same parameter types.
		/// </summary>
		SendMessageSynchronizedDelegate sendMessage;
		SendMessageSynchronizedStringDelegate sendMessageString;
		SendMessageSynchronizedStringStringDelegate sendMessageStringString;
		SendMessageSynchronizedStringStringBuilderDelegate sendMessageStringStringBuilder;
		SendMessageSynchronizedStringBuilderDelegate sendMessageStringBuilder;
		/// <summary>
		/// Raw callback message codes. GeneralLlStgsysCallback's switch tests them next to the
		/// LlMessage values.
		/// </summary>
		const short MSG_SWITCHPAGE = 1;
		const short MSG_BUTTONPRESS = 8;
		const short MSG_LOADFINISHED = 12;
		const short MSG_INITMENU = 10;
		LlLanguage m_Language = LlLanguage.Default;
		/// <summary>
		/// The callback delegate is kept in a field so it stays reachable while the native window
		/// can still call it. A delegate held only in a local could be collected by the garbage
		/// collector.
		/// </summary>
		LlStgsysCallbackHandler m_cb;
		/// <summary>
		/// The component currently tied to this window. While it is set, the FileName setter
		/// ignores names that are not empty.
		/// </summary>
		ListLabel attachedParent;

		/// <summary>
		/// The last name assigned through FileName. Only the design-mode getter returns it.
		/// </summary>
		string _fileName = string.Empty;
		/// <summary>
		///               The file name.
		///             </summary>
		[DefaultValue(""), Browsable(true),Description("Preview file to be displayed.")]
		public string FileName
		{
			get
			{

				// At run time the name is read from the window, so it shows the file actually on
				// display, including one loaded through an attached component.
				if (!DesignMode)
					return GetFileName();
				return _fileName;
			}
			set
			{
				// While a ListLabel is attached, a non-empty name is dropped without any message.
				// A null or empty name still goes through.
				if (attachedParent != null && !string.IsNullOrEmpty(value))
					return;
				this._fileName = value;
				if (!DesignMode)
				{
					// Builds the mode passed with the file name: bit 2 for read-only and bit 4 for
					// delete-on-close. For example, ForceReadOnly true with CloseMode DeleteFile
					// gives 6, and both off gives 0.
					int iMode = (ForceReadOnly) ? 2 : 0;
					iMode |= (m_CloseMode == LlPreviewControlCloseMode.DeleteFile) ? 4 : 0;
					// The read-only property is sent before the file name, so it is already set
					// when the window receives the name.
					SendMessageSynchronized((int)LlPreviewMessages.LL_PREVIEW_SETPROPERTY, new System.IntPtr((int)LlPreviewPropertys.LL_PREVIEW_PROP_READONLY), (ForceReadOnly) ? new IntPtr(1) : System.IntPtr.Zero);
					SendMessageSynchronized((int)LlPreviewMessages.LL_PREVIEW_SETFILENAME, new System.IntPtr(iMode), value);
					// Assigning the cached value back sends the slideshow flag again after the new
					// file name.
					SlideshowMode = SlideshowMode;
					this.Refresh();

				}
			}
		}

		/// <summary>
		/// Ties the window to a component's core so that core can work with this preview window.
		/// The association is made through LlAssociatePreviewControl with this control's handle.
		/// </summary>
		internal void Attach(ListLabel parentComponent, int flags)
		{

			// The stored parent is replaced unless both the old and new parents have cores with
			// the same handle. A previous parent is detached first, so the old core's association
			// is removed before the new one is recorded.
			if (attachedParent == null || parentComponent == null || attachedParent.Core == null || parentComponent.Core == null || parentComponent.Core.Handle != attachedParent.Core.Handle)
			{
				if (attachedParent != null)
					Detach();
				attachedParent = parentComponent;
			}
			// Bit 1 is added to the caller's flags when the control is meant to delete its file.
			flags |= (m_CloseMode == LlPreviewControlCloseMode.DeleteFile ? 1 : 0);
			if (InvokeRequired)
			{
				// When called from another thread, the association runs on the control's thread
				// through _attach, with the same core and flags.
				Invoke(_attach, attachedParent.Core, flags);
				return;
			}
			attachedParent.Core.LlAssociatePreviewControl(this.Handle, flags);
		}

		internal void Detach()
		{
			// Acts only when a parent is set and its InternalCore(false) reports a handle other
			// than -1. Otherwise attachedParent is left unchanged.
			if (attachedParent != null && attachedParent.InternalCore(false).Handle != -1)
			{
				// Passing IntPtr.Zero with flags 0 removes the core's link to this window before
				// the parent reference is cleared.
				attachedParent.Core.LlAssociatePreviewControl(IntPtr.Zero, 0);
				attachedParent = null;
			}
		}

		/// <summary>
		/// Runs on the control's thread when Attach has to marshal the call. It does the same
		/// association as the direct path in Attach.
		/// </summary>
		private void AttachHandler(LlCore core, Int32 flags)
		{
			core.LlAssociatePreviewControl(this.Handle, flags);
		}

        /// <summary>
        /// Sends a message with two integer or handle parameters and returns the window's reply as
        /// Int32. From another thread, the arguments are packed into an object array in the
        /// delegate's parameter order and sent through Invoke, which runs
        /// SendMessageSynchronizedHandler on the control's thread. Otherwise SendMessage is called
        /// directly; reading Handle there creates the window if it does not exist yet.
        /// </summary>
        private int SendMessageSynchronized(Int32 msg, IntPtr wParam, IntPtr lParam)
        {
            Int32 Result;
            if (InvokeRequired)
            {
                Object[] temp_array = new Object[3];

                temp_array[0] = msg;
                temp_array[1] = wParam;
                temp_array[2] = lParam;

                Result = (Int32)Invoke(sendMessage, temp_array);
                return Result;
            }

            Result = (Int32)NativeMethods.SendMessage(Handle, (UInt32)msg, wParam, lParam);
            return Result;
        }

        /// <summary>
        /// Same pattern, but a string is passed in lParam, for example a file name or search text.
        /// </summary>
        private int SendMessageSynchronized(Int32 msg, IntPtr wParam, string lParam)
        {
            Int32 Result;
            if (InvokeRequired)
            {
                Object[] temp_array = new Object[3];

                temp_array[0] = msg;
                temp_array[1] = wParam;
                temp_array[2] = lParam;

                Result = (Int32)Invoke(sendMessageString, temp_array);
                return Result;
            }

            Result = (Int32)NativeMethods.SendMessage(Handle, (UInt32)msg, wParam, lParam);
            return Result;
        }

        /// <summary>
        /// Same pattern with strings in both parameters. It is used for option names and values.
        /// </summary>
        private int SendMessageSynchronized(Int32 msg, string wParam, string lParam)
        {
            Int32 Result;
            if (InvokeRequired)
            {
                Object[] temp_array = new Object[3];

                temp_array[0] = msg;
                temp_array[1] = wParam;
                temp_array[2] = lParam;

                Result = (Int32)Invoke(sendMessageStringString, temp_array);
                return Result;
            }

            Result = (Int32)NativeMethods.SendMessage(Handle, (UInt32)msg, wParam, lParam);
            return Result;
        }

        /// <summary>
        /// Same pattern with a string in wParam and a StringBuilder in lParam. The window writes
        /// its reply text into the buffer, so the caller must size the buffer first.
        /// </summary>
        private int SendMessageSynchronized(Int32 msg, string wParam, StringBuilder lParam)
        {
            Int32 Result;
            if (InvokeRequired)
            {
                Object[] temp_array = new Object[3];

                temp_array[0] = msg;
                temp_array[1] = wParam;
                temp_array[2] = lParam;

                Result = (Int32)Invoke(sendMessageStringStringBuilder, temp_array);
                return Result;
            }

            Result = (Int32)NativeMethods.SendMessage(Handle, (UInt32)msg, wParam, lParam);
            return Result;
        }

        /// <summary>
        /// This handler and the ones below are the delegate targets used by Invoke. They always run
        /// on the control's thread and call SendMessage with no further checks.
        /// </summary>
        private Int32 SendMessageSynchronizedHandler(Int32 Msg, IntPtr wParam, IntPtr lParam)
        {
            Int32 Result;
            Result = (Int32)NativeMethods.SendMessage(Handle, (UInt32)Msg, wParam, lParam);
            return Result;
        }

        private Int32 SendMessageSynchronizedStringHandler(Int32 Msg, IntPtr wParam, string lParam)
        {
            Int32 Result;
            Result = (Int32)NativeMethods.SendMessage(Handle, (UInt32)Msg, wParam, lParam);
            return Result;
        }

        private Int32 SendMessageSynchronizedStringStringHandler(Int32 Msg, string wParam, string lParam)
        {
            Int32 Result;
            Result = (Int32)NativeMethods.SendMessage(Handle, (UInt32)Msg, wParam, lParam);
            return Result;
        }
        /// <summary>
        /// Each delegate signature matches one overload, so the object array built there binds to
        /// the handler's parameters in order.
        /// </summary>
        private delegate int SendMessageSynchronizedDelegate(Int32 Msg, IntPtr wParam, IntPtr lParam);

        private delegate int SendMessageSynchronizedStringDelegate(Int32 Msg, IntPtr wParam, string lParam);

        private delegate int SendMessageSynchronizedStringStringDelegate(Int32 Msg, string wParam, string lParam);

        private delegate int SendMessageSynchronizedStringBuilderDelegate(Int32 Msg, IntPtr wParam, StringBuilder lParam);

        private delegate int SendMessageSynchronizedStringStringBuilderDelegate(Int32 Msg, string wParam, StringBuilder lParam);



        /// <summary>
        /// Same pattern with an integer wParam and a StringBuilder lParam that receives text.
        /// SaveAsFileName uses it to read a property.
        /// </summary>
        private int SendMessageSynchronized(Int32 msg, IntPtr wParam, StringBuilder lParam)
        {
            Int32 Result;
            if (InvokeRequired)
            {
                Object[] temp_array = new Object[3];

                temp_array[0] = msg;
                temp_array[1] = wParam;
                temp_array[2] = lParam;

                Result = (Int32)Invoke(sendMessageStringBuilder, temp_array);
                return Result;
            }

            Result = (Int32)NativeMethods.SendMessage(Handle, (UInt32)msg, wParam, lParam);
            return Result;
        }

        private Int32 SendMessageSynchronizedStringBuilderHandler(Int32 Msg, IntPtr wParam, StringBuilder lParam)
        {
            Int32 Result;
            Result = (Int32)NativeMethods.SendMessage(Handle, (UInt32)Msg, wParam, lParam);
            return Result;
        }

        private Int32 SendMessageSynchronizedStringStringBuilderHandler(Int32 Msg, string wParam, StringBuilder lParam)
        {
            Int32 Result;
            Result = (Int32)NativeMethods.SendMessage(Handle, (UInt32)Msg, wParam, lParam);
            return Result;
        }


        /*===================================================================
          Methode:Init
          Kurzbeschreibung:Initialisierung der Klasse
          Discription:Diese Methode wird von allen Konstruktoren genutzt
           um Klasse zu initialisieren.
          Parameter():
          Returns:
        ===================================================================*/
        private void Init()
        {
            // The start and end debug messages bracket the whole setup, so a trace shows whether
            // construction finished.
            LlCore.LlDebugOutput((Int32)LlDebugCode.LL_DEBUG_FUNCSTART, ">.NET: ListLabelPreviewControl()");
            // All marshalling delegates are created once here, before any property setter can need
            // them.
            sendMessage = new SendMessageSynchronizedDelegate(SendMessageSynchronizedHandler);
            sendMessageString = new SendMessageSynchronizedStringDelegate(SendMessageSynchronizedStringHandler);
            sendMessageStringString = new SendMessageSynchronizedStringStringDelegate(SendMessageSynchronizedStringStringHandler);
            sendMessageStringBuilder = new SendMessageSynchronizedStringBuilderDelegate(SendMessageSynchronizedStringBuilderHandler);
            sendMessageStringStringBuilder = new SendMessageSynchronizedStringStringBuilderDelegate(SendMessageSynchronizedStringStringBuilderHandler);
            _attach = new AttachDelegate(AttachHandler);


            // Loads the native libraries that match the process bitness. The return values are not
            // checked.
            if (LlCore.CurrentProcessType == LlCore.ProcessType.pt32Bit)
            {
                NativeMethods.LoadLibrary("cmll19xl.dll");
                NativeMethods.LoadLibrary("cmmx19.dll");
                NativeMethods.LoadLibrary("cmls19.dll");
            }
            else
            {
                NativeMethods.LoadLibrary("cxmx19.dll");
                NativeMethods.LoadLibrary("cxls19.dll");
            }

            // These defaults overwrite the field initializers. CloseMode starts at KeepFile, which
            // matches its DefaultValue attribute.
            this.m_sSaveAsFilename = "";
            this.m_bShowToolbar = true;
            this.m_bShowThumbnails = true;
            this.m_bAllowRbuttonUsage = true;
            this.m_CloseMode = LlPreviewControlCloseMode.KeepFile;
            // Wraps GeneralLlStgsysCallback once. Handle_Created hands this same instance to the
            // window.
            m_cb = new LlStgsysCallbackHandler(GeneralLlStgsysCallback);
            // The button-state object receives this control so it can refer back to it.
            ToolbarButtons = new ListLabelPreviewButtons(this);
            // The window gets its setup in Handle_Created because messages can only be sent once a
            // handle exists.
            this.HandleCreated += new EventHandler(Handle_Created);
            LlCore.LlDebugOutput((Int32)LlDebugCode.LL_DEBUG_FUNCEND, "<.NET: ListLabelPreviewControl()");
        }

        public ListLabelPreviewControl(IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            Init();
            // Adding the control to the container means it is disposed together with the
            // container.
            container.Add(this);
        }

        public ListLabelPreviewControl()
        {
            Init();
        }

        /// <summary>
        /// Runs each time the window handle is created, including when it is created again.
        /// </summary>
        private void Handle_Created(Object sender, EventArgs e)
        {
            // Registers the callback first, so notifications produced while the settings below are
            // applied already reach it.
            NativeMethods.SendMessage(Handle, (UInt32)LlPreviewMessages.LL_PREVIEW_REGISTERSTGSYSCALLBACK, System.IntPtr.Zero, m_cb);

            // Each self-assignment runs the setter, which sends the cached value to the new
            // window. FileName's getter reads from the window at run time, so it resends the name
            // the window reports. ShowToolbar, ShowUnprintableArea, ShowThumbnails and BackColor
            // push their stored values.
            this.FileName = this.FileName;
            this.ShowToolbar = this.ShowToolbar;
            this.ShowUnprintableArea = this.ShowUnprintableArea;
            this.ShowThumbnails = this.ShowThumbnails;
            this.BackColor = this.BackColor;
            // The toolbar is refreshed last, after all settings that affect it have been applied.
            RefreshToolbar();
        }





        /// <summary>
        /// Replaces the window class name, so the created handle belongs to the native viewer class
        /// and not to a plain control window. The class name comes from the 32-bit or 64-bit
        /// export, matching the process type.
        /// </summary>
        protected override CreateParams CreateParams
        {
            // The link demand requires callers to have unmanaged-code permission before the getter
            // can be linked.
            [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                CreateParams createParams = base.CreateParams;
                if (LlCore.CurrentProcessType == LlCore.ProcessType.pt32Bit)
                {
                    createParams.ClassName = NativeMethods.LsGetViewerControlClassName32();

                }
                else
                {
                    createParams.ClassName = NativeMethods.LsGetViewerControlClassName64();
                }
                return createParams;
            }
        }


        /// <summary>
        ///     Behaviour of the control when changing the file name or exiting.
        ///   </summary>
        [Browsable(true),Description("Behaviour of the control when changing the file name or exiting."),DefaultValue(LlPreviewControlCloseMode.KeepFile)]
        public LlPreviewControlCloseMode CloseMode
        {
            // Only stored here. FileName and Attach read it the next time they run.
            get
            {
                return this.m_CloseMode;
            }
            set
            {
                this.m_CloseMode = value;
            }
        }

        /// <summary>
        ///     Sets the language for the configuration dialogs.
        ///   </summary>
        [Localizable(true), DefaultValue(LlLanguage.Default),Description("Sets the language for the configuration dialogs.")]
        public LlLanguage Language
        {
            get
            {
                return this.m_Language;
            }
            // The language is sent even in design mode. No cached value is replayed when the
            // handle is created.
            set
            {
                this.m_Language = value;
                this.SendMessageSynchronized((int)LlPreviewMessages.LL_PREVIEW_SETPROPERTY, new IntPtr((UInt32)LlPreviewPropertys.LL_PREVIEW_PROP_LANGUAGE), new IntPtr((int)value));
            }
        }

        /// <summary>
        ///     Default file name for 'Save As...' dialog.
        /// </summary>
        [Browsable(true),Description("Default file name for 'Save As...' dialog."),DefaultValue("")]
        public string SaveAsFileName
        {
            get
            {
                // At run time the name is read into a 1024-character buffer filled by the window.
                // Design mode returns the cached field.
                if (!DesignMode)
                {
                    StringBuilder res = new StringBuilder(1024);
                    this.SendMessageSynchronized((int)LlPreviewMessages.LL_PREVIEW_GETPROPERTY, new IntPtr((UInt32)LlPreviewPropertys.LL_PREVIEW_PROP_SAVEASFILENAME), res);
                    return res.ToString();
                }
                else
                    return m_sSaveAsFilename;
            }
            set
            {
                // The field is always updated, so the design-mode getter sees the new value even
                // when no message is sent.
                this.m_sSaveAsFilename = value;
                if (!DesignMode)
                    this.SendMessageSynchronized((int)LlPreviewMessages.LL_PREVIEW_SETPROPERTY, new IntPtr((UInt32)LlPreviewPropertys.LL_PREVIEW_PROP_SAVEASFILENAME), value);
            }
        }

        /// <summary>
        /// Like the other boolean properties, this keeps a cached field and, outside design mode,
        /// sends 1 for true and 0 for false.
        /// </summary>
        [Browsable(true),Description("Show or hide the unprintable area in the control."), DefaultValue(false)]
        public bool ShowUnprintableArea
        {
            get
            {
                return m_bShowUnprintableArea;
            }
            set
            {
                this.m_bShowUnprintableArea = value;
                if (!DesignMode)
                    this.SendMessageSynchronized((int)LlPreviewMessages.LL_PREVIEW_SETPROPERTY, new IntPtr((UInt32)LlPreviewPropertys.LL_PREVIEW_PROP_SHOWUNPRINTABLEAREA), value ? new IntPtr(1) : System.IntPtr.Zero);
            }
        }

        /// <summary>
        /// The window receives 1 or 0. The getter returns only the cached field.
        /// </summary>
        [DefaultValue(false),Description("Indicates wether right click event can be handled by program."),Browsable(true)]
        public bool AllowRbuttonUsage
        {
            get
            {
                return m_bAllowRbuttonUsage;
            }
            set
            {
                m_bAllowRbuttonUsage = value;
                if (!DesignMode)
                    this.SendMessageSynchronized((int)LlPreviewMessages.LL_PREVIEW_SETPROPERTY, new IntPtr((UInt32)LlPreviewPropertys.LL_PREVIEW_PROP_ALLOWRBUTTONUSAGE), value ? new IntPtr(1) : System.IntPtr.Zero);
            }
        }
        /// <summary>
        ///     Show or hide the default toolbar.
        /// </summary>
        [DefaultValue(true),Browsable(true),Description("Show or hide the default toolbar.")]
        public bool ShowToolbar
        {
            // Handle_Created reapplies this value to every new window. GetActualButtonState also
            // checks it before asking the window.
            get
            {
                return m_bShowToolbar;
            }
            set
            {
                this.m_bShowToolbar = value;
                if (!DesignMode)
                    this.SendMessageSynchronized((int)LlPreviewMessages.LL_PREVIEW_SETPROPERTY, new IntPtr((UInt32)LlPreviewPropertys.LL_PREVIEW_PROP_SHOWTOOLBAR), value ? new IntPtr(1) : System.IntPtr.Zero);
            }
        }

        /// <summary>
        ///     Show or hide the thumbnail bar.
        /// </summary>
        [Browsable(true),DefaultValue(true),Description("Show or hide the thumbnail bar.")]
        public bool ShowThumbnails
        {
            // The getter returns only the cached field, not the window's state.
            get
            {
                return m_bShowThumbnails;
            }
            set
            {
                this.m_bShowThumbnails = value;
                if (!DesignMode)
                    this.SendMessageSynchronized((int)LlPreviewMessages.LL_PREVIEW_SETPROPERTY, new IntPtr((UInt32)LlPreviewPropertys.LL_PREVIEW_PROP_SHOWTHUMBNAILS), value ? new IntPtr(1) : System.IntPtr.Zero);
            }
        }


        /// <summary>
        /// Packs the color into a Win32 COLORREF layout of 0x00BBGGRR, and alpha is dropped. For
        /// example, pure red (255,0,0) gives 255, and pure blue (0,0,255) gives 255 &lt;&lt; 16 =
        /// 16711680.
        /// </summary>
        private static Int32 ColorToColorref(System.Drawing.Color clr)
        {
            return clr.R + (clr.G << 8) + (clr.B << 16);
        }

        /// <summary>
        ///     Background color.
        ///   </summary>
        [Browsable(true),Description("Background color.")]
        public override System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            // The base color is stored first, so Handle_Created can read it back and resend it to
            // a new window.
            set
            {
                base.BackColor = value;
                if (!DesignMode)
                {
                    int iVal = ColorToColorref(value);
                    this.SendMessageSynchronized((int)LlPreviewMessages.LL_PREVIEW_SETPROPERTY, new IntPtr((UInt32)LlPreviewPropertys.LL_PREVIEW_PROP_BACKGROUNDCOLOR), new IntPtr(iVal));
                }
            }
        }

        /// <summary>
        ///     Current page.
        ///   </summary>
        [Browsable(false),Description("Current page.")]
       public int CurrentPage
       {
            // Page indices are zero-based: GotoFirst sends 0 and GotoLast sends count minus one.
            // The getter asks the window even in design mode.
            get
            {
                return this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_GETSELECTEDPAGE, System.IntPtr.Zero, System.IntPtr.Zero);
            }
            set
            {
                if (!DesignMode)
                {
                    this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SETSELECTEDPAGE, new IntPtr(value), System.IntPtr.Zero);
                }
            }
        }

        /// <summary>
        ///     Total page count.
        ///   </summary>
        [Browsable(false), Description("Total page count.")]
        public int PageCount
        {
            // Always asked from the window; no count is cached.
            get
            {
                return SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_GETPAGECOUNT, System.IntPtr.Zero, System.IntPtr.Zero);
            }
        }

        /// <summary>
        /// Always force file open as read only.
        /// </summary>
        [Browsable(false), Description("Always force file open as read only.")]
        public bool ForceReadOnly { get; set; }

        /// <summary>
        /// Only a disposing call detaches from the ListLabel parent. The debug messages bracket the
        /// whole teardown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            LlCore.LlDebugOutput((Int32)LlDebugCode.LL_DEBUG_FUNCSTART, ">.NET: ListLabelPreviewControl.Dispose()");

            if (disposing)
            {
                Detach();
            }

            base.Dispose(disposing);
            LlCore.LlDebugOutput((Int32)LlDebugCode.LL_DEBUG_FUNCEND, "<.NET: ListLabelPreviewControl.Dispose()");
        }

      /// <summary>
      /// The zoom and slideshow-transition methods send their message with zero parameters and
      /// ignore the reply.
      /// </summary>
      public void ZoomTimes2()
       {
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_ZOOM_TIMES2, System.IntPtr.Zero, System.IntPtr.Zero);
        }

      public void ZoomRevert()
       {
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_ZOOM_ORIGINALREVERT, System.IntPtr.Zero, System.IntPtr.Zero);
        }

      public void ZoomReset()
       {
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_ZOOM_ORIGINAL, System.IntPtr.Zero, System.IntPtr.Zero);
        }

      public void SelectSlideshowTransition()
       {
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SELECTSLIDESHOWTRANSITION, System.IntPtr.Zero, System.IntPtr.Zero);
        }

       /// <summary>
       /// Prints the current page.
       /// </summary>
       /// <param name="showPrintOptions">Show print options</param>
        public void PrintCurrentPage(bool showPrintOptions)
        {
            // wParam 1 asks the window to show print options; 0 prints without them.
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_PRINTCURRENTPAGE, showPrintOptions ? new IntPtr(1) : System.IntPtr.Zero, System.IntPtr.Zero);
        }

        /// <summary>
        /// Prints the all pages.
        /// </summary>
        /// <param name="showPrintOptions">Show print options</param>
        public void PrintAllPages(bool showPrintOptions)

        {
            // Same convention as PrintCurrentPage, applied to all pages.
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_PRINTALLPAGES, showPrintOptions ? new IntPtr(1) : System.IntPtr.Zero, System.IntPtr.Zero);
        }

      public void GotoFirst()
       {
            // Index 0 is the first page.
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SETSELECTEDPAGE, System.IntPtr.Zero, System.IntPtr.Zero);
        }

      public void GotoLast()
       {
            Int32 NewPage;
            // The count is turned into the last zero-based index. For example, 5 pages gives index
            // 4; with 0 pages the index sent is -1.
            NewPage = this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_GETPAGECOUNT, System.IntPtr.Zero, System.IntPtr.Zero);
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SETSELECTEDPAGE, new IntPtr(NewPage - 1), System.IntPtr.Zero);
        }

      public void GotoNext()
       {
            Int32 NewPage;
            // No upper bound is checked here. The index one past the current page is sent as is.
            NewPage = this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_GETSELECTEDPAGE, System.IntPtr.Zero, System.IntPtr.Zero);
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SETSELECTEDPAGE, new IntPtr(NewPage + 1), System.IntPtr.Zero);
        }

      public void GotoPrevious()
       {
            Int32 NewPage;
            NewPage = this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_GETSELECTEDPAGE, System.IntPtr.Zero, System.IntPtr.Zero);
            // Nothing is sent on page 0, so the index never goes below zero.
            if (NewPage > 0)
                this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SETSELECTEDPAGE, new IntPtr(NewPage - 1), System.IntPtr.Zero);
        }

        /// <summary>
        /// Sets zoom level
        /// </summary>
        /// <param name="zoomMode">Zoom type</param>
        /// <param name="value">Zoom value</param>
        public void SetZoom(LlZoomMode zoomMode, Double value)
        {
            // A factor is capped at 30 and then sent in hundredths. For example, 1.5 is sent as
            // 150, and 45 becomes 30 and is sent as 3000.
            if (zoomMode == LlZoomMode.Factor)
            {
                if (value > 30.0)
                    value = 30.0;
                value = value * 100;
            }
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even number.
            // The value goes in wParam and the zoom mode in lParam.
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SETZOOM,  new IntPtr((Int32)Convert.ToInt32(value)), new IntPtr((Int32)(zoomMode)));
        }

        /// <summary>
        /// Sets zoom level
        /// </summary>
        /// <param name="zoomPredefined">Zoom type</param>
        public void SetZoom(LlZoomPredefined zoomPredefined)
        {

            // The predefined zoom goes in wParam with lParam zero. The Factor scaling above is not
            // applied here.
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SETZOOM, new IntPtr((Int32)zoomPredefined), System.IntPtr.Zero);
        }

        public Double GetZoom(LlZoomMode zoomMode)
        {
            Int32 iVal;
            // Here the mode goes in lParam. A Factor reply in hundredths is turned back into a
            // factor, so 150 becomes 1.5.
            iVal = this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_GETZOOM, System.IntPtr.Zero, new IntPtr((Int32)(zoomMode)));
            if (zoomMode == LlZoomMode.Factor)
                return ((Double)(iVal)) / 100;
            else
                return iVal;
        }

      public void SetOptionString(String option, String value)
       {
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SETOPTIONSTRING, option, value);
        }

        public string GetOptionString(string option)
        {
            StringBuilder sStr;
            int iLen;

            // Works in two steps: first the option's length is asked for, with an empty string as
            // lParam, then a buffer of twice that length plus one is filled. For example, a length
            // of 10 gives a capacity of 21.
            iLen = this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_GETOPTIONSTRINGLEN, option, "");
            sStr = new StringBuilder((iLen * 2) + 1);
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_GETOPTIONSTRING, option, sStr);
            return sStr.ToString();
        }

        /*===================================================================
          Methode:GetFileName
          Kurzbeschreibung:Return the filename currently previewed
          Parameter(Number,dir,Typ,Beschreibung):
          Returns:
        ===================================================================*/
        private string GetFileName()
        {
            Int32 iLen;
            // The first message, with zero parameters, returns the name's length. The second
            // passes that length in wParam and a buffer of twice the length plus one, which the
            // window fills.
            iLen = this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_GETCURFILENAME, System.IntPtr.Zero, System.IntPtr.Zero);
            StringBuilder sStr = new StringBuilder((iLen * 2) + 1);
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_GETCURFILENAME, new IntPtr(iLen), sStr);

            return sStr.ToString();

        }

        /*===================================================================
          Methode:GeneralLlStgsysCallback
          Kurzbeschreibung:Central callback entry point for the preview control
          Parameter(Number,dir,Typ,Beschreibung):
          Returns:
        ===================================================================*/
        private Int32 GeneralLlStgsysCallback(Int16 nMsg, IntPtr lParam, IntPtr lUserParam)
        {
            // The native window calls this for notifications and events. The returned Int32 goes
            // back to the window as the answer. Any message not handled below returns 0.
            switch (nMsg)
            {
                case (Int16)LlMessage.WM_LL_NOTIFY:
                    // For WM_LL_NOTIFY, lParam names a toolbar function. The reply is that
                    // button's state from ToolbarButtons minus one, so the enum value just above
                    // zero maps to 0. Notification codes not listed here fall through and return
                    // 0.
                    switch ((NotifyMsg)(int)(lParam))
                    {
                        case NotifyMsg.LL_NOTIFY_ZOOM_TIMES2:
                            return (Int32)ToolbarButtons.ZoomTimes2 - 1;
                        case NotifyMsg.LL_NOTIFY_ZOOM_ORIGINALREVERT:
                            return (Int32)ToolbarButtons.ZoomRevert - 1;
                        case NotifyMsg.LL_NOTIFY_GOTOFIRST:
                            return (Int32)ToolbarButtons.GotoFirst - 1;
                        case NotifyMsg.LL_NOTIFY_GOTOLAST:
                            return (Int32)ToolbarButtons.GotoLast - 1;
                        case NotifyMsg.LL_NOTIFY_GOTOPREV:
                            return (Int32)ToolbarButtons.GotoPrev - 1;
                        case NotifyMsg.LL_NOTIFY_GOTONEXT:
                            return (Int32)ToolbarButtons.GotoNext - 1;
                        case NotifyMsg.LL_NOTIFY_ZOOM_ORIGINAL:
                            return (Int32)ToolbarButtons.ZoomReset - 1;
                        case NotifyMsg.LL_NOTIFY_PRINTCURRENTPAGE:
                            return (Int32)ToolbarButtons.PrintCurrentPage - 1;
                        case NotifyMsg.LL_NOTIFY_PRINTALLPAGES:
                            return (Int32)ToolbarButtons.PrintAllPages - 1;
                        case NotifyMsg.LL_NOTIFY_EXIT:
                            return (Int32)ToolbarButtons.Exit - 1;
                        case NotifyMsg.LL_NOTIFY_SENDTO:
                            return (Int32)ToolbarButtons.SendTo - 1;
                        case NotifyMsg.LL_NOTIFY_SAVEAS:
                            return (Int32)ToolbarButtons.SaveAs - 1;
                        case NotifyMsg.LL_NOTIFY_PRINTTOFAX:
                            return (Int32)ToolbarButtons.PrintToFax - 1;
                        case NotifyMsg.LL_NOTIFY_CUSTOMZOOM:
                            return (Int32)ToolbarButtons.ZoomCombo - 1;
                        case NotifyMsg.LL_NOTIFY_SLIDESHOW:
                            return (Int32)ToolbarButtons.SlideshowMode - 1;
                        case NotifyMsg.LL_NOTIFY_PAGERANGE:
                            return (Int32)ToolbarButtons.PageRange - 1;
                        case NotifyMsg.LL_NOTIFY_PREVFILE:
                            return (Int32)ToolbarButtons.PreviousFile - 1;
                        case NotifyMsg.LL_NOTIFY_NEXTFILE:
                            return (Int32)ToolbarButtons.NextFile - 1;
                        case NotifyMsg.LL_NOTIFY_SEARCHSTART:
                            return (Int32)ToolbarButtons.SearchStart - 1;
                        case NotifyMsg.LL_NOTIFY_SEARCHNEXT:
                            return (Int32)ToolbarButtons.SearchNext - 1;
                        case NotifyMsg.LL_NOTIFY_SEARCHOPTIONS:
                            return (Int32)ToolbarButtons.SearchOptions - 1;
                        case NotifyMsg.LL_NOTIFY_SEARCHTEXT:
                            return (Int32)ToolbarButtons.SearchText - 1;
                    }
                    break;
                // lParam holds the new page index, which is passed on unchanged as NewIndex.
                case MSG_SWITCHPAGE:
                    if (PageChanged != null)
                    {
                        PageChangedEventArgs args = new PageChangedEventArgs();
                        args.NewIndex = lParam.ToInt32();
                        PageChanged(this, args);
                    }
                    break;
                // Ignore starts false, so with no handler, or a handler that leaves it false, the
                // reply is 0. A handler that sets Ignore gets 1 returned to the window.
                case MSG_BUTTONPRESS:
                    if (ButtonPress != null)
                    {
                        ButtonPressEventArgs args = new ButtonPressEventArgs();
                        args.Ignore = false;
                        args.ButtonID = lParam.ToInt32();
                        ButtonPress(this, args);
                        if (args.Ignore == false)
                            return 0;
                        else
                            return 1;
                    }
                    break;
                case MSG_LOADFINISHED:
                    if (LoadFinished != null)
                    {
                        LoadFinishedEventArgs args = new LoadFinishedEventArgs();
                        // Any nonzero lParam counts as a successful load.
                        args.isSuccessful = (lParam.ToInt32() == 0) ? false : true;
                        LoadFinished(this, args);
                    }
                    break;
                // This message is always answered with 1.
                case (Int16)LlMessage.WM_LL_PERMITDEACTIVATE:
                    return 1;
                case MSG_INITMENU:
                    break;
                case (Int16)LlMessage.WM_LL_LASTMSG:
                    break;
            }
            return 0;
        }


        public delegate void PageChangedHandler(object sender, PageChangedEventArgs e);

        /// <summary>
        /// Carries the page index reported by the window, in the same zero-based numbering as
        /// CurrentPage.
        /// </summary>
        public class PageChangedEventArgs : EventArgs
        {
            public int NewIndex { get; set; }
        }

        /// <summary>
        ///           This event is called when the viewed page changes.
        ///   </summary>
        [Description("This event is called when the viewed page changes.")]
        public event PageChangedHandler PageChanged;

        public delegate void ButtonPressHandler(object sender, ButtonPressEventArgs e);

        /// <summary>
        /// ButtonID is the raw lParam from the window. Setting Ignore to true makes the callback
        /// return 1 for this button press.
        /// </summary>
        public class ButtonPressEventArgs : EventArgs
        {
            public int ButtonID { get; set; }
            public bool Ignore { get; set; }
        }

        /// <summary>
        ///           This event is called when a toolbar button is pressed.
        ///   </summary>
        [Description("This event is called when a toolbar button is pressed.")]
        public event ButtonPressHandler ButtonPress;

        public delegate void LoadFinishedHandler(object sender, LoadFinishedEventArgs e);

        /// <summary>
        /// Filled only from the LOADFINISHED message; nonzero means success.
        /// </summary>
        public class LoadFinishedEventArgs : EventArgs
        {
            public bool isSuccessful;
        }

        /// <summary>
        ///           This event is called when the page has finished loading.
        ///   </summary>
        [Description("This event is called when the page has finished loading.")]
        public event LoadFinishedHandler LoadFinished;


        /// <summary>
        /// Created in Init with a reference back to this control. The callback reads it whenever a
        /// toolbar notification arrives.
        /// </summary>
        private ListLabelPreviewButtons toolbarButtons;
        /// <summary>
        ///     Toolbar button states.
        ///   </summary>
        [Description("Toolbar button states."), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
       public ListLabelPreviewButtons ToolbarButtons
        {
            get { return this.toolbarButtons; }
            set { this.toolbarButtons = value; }
        }

        public Int32 GetActualButtonState(Int32 buttonID)
        {
            // With the toolbar hidden, the window is not asked, and the fixed NO_AUTOSTECH state
            // is returned.
            if (this.ShowToolbar)
                return this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_GETBUTTONSTATE, new IntPtr(buttonID), System.IntPtr.Zero);
            else
                return (Int32)LlPreviewButtonStates.LL_PREVIEW_BUTTONSTATE_NO_AUTOSTECH;
        }

       public Boolean CanClose()
       {
            Int32 result;
            result = this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_CANCLOSE, System.IntPtr.Zero, System.IntPtr.Zero);
            // Only a reply of exactly 1 means the window may close. Any other value returns false.
            if (result == 1)
                return true;
            else
                return false;
        }

      /// <summary>
      /// Starts the save dialog in the window. The reply is ignored.
      /// </summary>
      public void SaveAs()
       {
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SAVEAS, System.IntPtr.Zero, System.IntPtr.Zero);
        }

      public void SendTo()
       {
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SENDTO, System.IntPtr.Zero, System.IntPtr.Zero);
        }

       /// <summary>
       ///     Indicates if preview was started as slideshow
       /// </summary>
       public Boolean SlideshowMode
       {
            get
            {
                return m_bIsSlideshowMode;
            }
            set
            {
                m_bIsSlideshowMode = value;
                // Sends 2 to turn the slideshow on and 0 to turn it off. The cached flag is
                // updated first, and the message is sent even in design mode.
                this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SLIDESHOW, m_bIsSlideshowMode ? new IntPtr(2) : System.IntPtr.Zero, System.IntPtr.Zero);
            }
        }

        public void SearchFirst(string searchText, bool caseSensitive)
        {
            // wParam 0 means a case-sensitive search and 0x8000 a case-insensitive one. The search
            // text goes in lParam.
            SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SEARCH, new IntPtr(caseSensitive ? 0 : 0x8000), searchText);
        }

        public void SearchNext()
        {
            // wParam 1 continues the previous search. An empty string is sent as the text.
            SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_SEARCH, new IntPtr(1), (string)string.Empty);
        }

        /// <summary>
        ///     Switch to the next file previewed
        /// </summary>
        public void MoveToNextFile()
        {
            // Like MoveToPreviousFile, this sends a file-navigation message with zero parameters
            // and ignores the reply.
            this.SendMessageSynchronized((Int32)LlPreviewMessages.WM_LL_PREVIEW_MOVENEXT, System.IntPtr.Zero, System.IntPtr.Zero);
        }
        /// <summary>
        ///     Switch to the previous file previewed
        /// </summary>
        public void MoveToPreviousFile()
        {
            this.SendMessageSynchronized((Int32)LlPreviewMessages.WM_LL_PREVIEW_MOVEPREV, System.IntPtr.Zero, System.IntPtr.Zero);
        }

        /// <summary>
        /// Handle_Created calls this last; callers can also use it after changing ToolbarButtons.
        /// </summary>
        public void RefreshToolbar()
        {
            this.SendMessageSynchronized((Int32)LlPreviewMessages.LL_PREVIEW_REFRESHTOOLBAR, System.IntPtr.Zero, System.IntPtr.Zero);
        }
    }
}
