using System;
using System.Windows.Forms;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// ShowHelpEventArgs
    /// </summary>
    public class ShowHelpEventArgs : EventArgs
    {
        #region fields
        /// <summary>
        /// Help type, context id and window are fixed at construction.
        /// </summary>
        private LlHelpType _HelpType;
        private int _ContextId;
        private IWin32Window _DesignerWindow;
        #endregion

        #region constructor
        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="helpType"></param>
        /// <param name="contextId"></param>
        /// <param name="designerWindow"></param>
        public ShowHelpEventArgs(LlHelpType helpType, int contextId, IWin32Window designerWindow)
            : base()
        {
            // IsProcessed starts false, and a handler sets it to mark the help request as handled.
            _HelpType = helpType;
            _ContextId = contextId;
            _DesignerWindow = designerWindow;
        }
        #endregion

        #region methods
        /// <summary>
        /// HelpType
        /// </summary>
        public LlHelpType HelpType
        {
            get { return _HelpType; }
        }

        /// <summary>
        /// ContextId
        /// </summary>
        public int ContextId
        {
            get { return _ContextId; }
        }

        /// <summary>
        /// IsProcessed
        /// </summary>
        public bool IsProcessed { get; set; }

        /// <summary>
        /// DesignerWindow
        /// </summary>
        public IWin32Window DesignerWindow
        {
            get { return _DesignerWindow; }
        }
        #endregion
    }


    /// <summary>
    /// EnableMenuEventArgs
    /// </summary>
    public class EnableMenuEventArgs : EventArgs
    {
        #region fields
        /// <summary>
        /// The raw handle is kept exactly as it was passed in and is not wrapped or validated.
        /// </summary>
        private IntPtr _Handle;
        private IWin32Window _DesignerWindow;
        #endregion

        #region constructor
        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="designerWindow"></param>
        public EnableMenuEventArgs(IntPtr handle, IWin32Window designerWindow)
            : base()
        {
            // Both values are read-only after construction.
            _Handle = handle;
            _DesignerWindow = designerWindow;
        }
        #endregion

        #region methods
        /// <summary>
        /// Handle
        /// </summary>
        public IntPtr Handle
        {
            get { return _Handle; }
        }

        /// <summary>
        /// DesignerWindow
        /// </summary>
        public IWin32Window DesignerWindow
        {
            get { return _DesignerWindow; }
        }
        #endregion
    }


    /// <summary>
    /// ModifyMenuEventArgs
    /// </summary>
    public class ModifyMenuEventArgs : EventArgs
    {
        #region fields
        /// <summary>
        /// This has the same layout as EnableMenuEventArgs: a raw handle and the designer window,
        /// both fixed at construction.
        /// </summary>
        private IntPtr _Handle;
        private IWin32Window _DesignerWindow;
        #endregion

        #region constructor
        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="designerWindow"></param>
        public ModifyMenuEventArgs(IntPtr handle, IWin32Window designerWindow)
            : base()
        {
            _Handle = handle;
            _DesignerWindow = designerWindow;
        }
        #endregion

        #region methods
        /// <summary>
        /// Handle
        /// </summary>
        public IntPtr Handle
        {
            get { return _Handle; }
        }

        /// <summary>
        /// DesignerWindow
        /// </summary>
        public IWin32Window DesignerWindow
        {
            get { return _DesignerWindow; }
        }
        #endregion
    }


    /// <summary>
    /// SelectMenuCallbackEventArgs
    /// </summary>
    public class SelectMenuEventArgs : EventArgs
    {
        #region fields
        /// <summary>
        /// The menu id is kept as a plain number and is not mapped to any enum.
        /// </summary>
        int _menuID;
        private IWin32Window _DesignerWindow;
        #endregion

        #region constructor
        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="menuID"></param>
        /// <param name="designerWindow"></param>
        public SelectMenuEventArgs(int menuID, IWin32Window designerWindow)
            : base()
        {
            // IsProcessed starts false, and a handler sets it to report that it handled the menu
            // command.
            _menuID = menuID;
            _DesignerWindow = designerWindow;
        }
        #endregion

        #region methods
        /// <summary>
        /// MenuID
        /// </summary>
        public int MenuID
        {
            get { return _menuID; }
        }

        /// <summary>
        /// IsProcessed
        /// </summary>
        public bool IsProcessed { get; set; }

        /// <summary>
        /// DesignerWindow
        /// </summary>
        public IWin32Window DesignerWindow
        {
            get { return _DesignerWindow; }
        }
        #endregion
    }
}
