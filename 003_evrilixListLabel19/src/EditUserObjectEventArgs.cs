using System;
using System.Windows.Forms;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// EditUserObjectEventArgs
    /// </summary>
    public class EditUserObjectEventArgs : EventArgs, IDisposable
    {
        #region fields
        /// <summary>
        /// The designer window wrapper is created on demand and owned by these event args.
        /// </summary>
        private LlEditUserObj _CallbackData;
        private DesignerWindow _designerWindow;
        private bool disposed = false;
        #endregion

        #region constructor
        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="callbackData"></param>
        public EditUserObjectEventArgs(LlEditUserObj callbackData)
            : base()
        {
            _CallbackData = callbackData;
        }
        #endregion

        #region methods
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return _CallbackData.pszName; }
        }

        /// <summary>
        /// Parameters
        /// </summary>
        public string Parameters
        {
            get { return _CallbackData.pszParameters; }
            // The new value is written into the callback data returned by CallbackData.
            set { _CallbackData.pszParameters = value; }
        }

        /// <summary>
        /// DesignerWindow
        /// </summary>
        public IWin32Window DesignerWindow
        {
            get
            {
                // The wrapper is created on first access from the callback's hWnd and then reused,
                // so every caller gets the same instance.
                if (_designerWindow == null)
                {
                    _designerWindow = new DesignerWindow((IntPtr)_CallbackData.hWnd);
                }
                return _designerWindow;
            }
        }


        /// <summary>
        /// CallbackData
        /// </summary>
        public LlEditUserObj CallbackData
        {
            get { return _CallbackData; }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// destructor
        /// </summary>
        ~EditUserObjectEventArgs()
        {
            Dispose(false);
        }

        /// <summary>
        /// Used by Dispose.
        /// </summary>
        /// <param name="disposing"></param> 
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Clean up all managed objects which implement the IDisposable interface
                    // by calling the Dispose method.
                    if (_designerWindow != null)
                    {
                        // A wrapper is disposed only if DesignerWindow was read at least once.
                        // Otherwise none exists.
                        _designerWindow.Dispose();
                    }
                }

            }
            disposed = true;

        }
        #endregion
    }
}
