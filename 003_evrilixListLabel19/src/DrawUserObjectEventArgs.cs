using System;
using System.Windows.Forms;
using System.Drawing;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// DrawUserObjectEventArgs
    /// </summary>
    public class DrawUserObjectEventArgs : EventArgs, IDisposable
    {
        #region fields
        /// <summary>
        /// These event args own the Graphics created from the callback's paint DC.
        /// </summary>
        private LlDrawUserObj _CallbackData;
        private Graphics _Graphics;
        private bool disposed = false;
        #endregion

        #region constructor
        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="callbackData"></param>
        /// <param name="scale"></param>
        public DrawUserObjectEventArgs(LlDrawUserObj callbackData, bool scale)
            : base()
        {
            _CallbackData = callbackData;
            // The Graphics wraps the callback's paint DC, with the scale flag passed on. It is
            // released in Dispose, so a handler should not keep it after the event.
            _Graphics = GDIPlusHelper.GetGraphicsFromhDC(callbackData.hPaintDC, scale);
        }
        #endregion

        #region methods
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
        ~DrawUserObjectEventArgs()
        {
            Dispose(false);
        }

        /// <summary>
        /// Used by Dispose.
        /// </summary>
        /// <param name="disposing"></param> 
        protected virtual void Dispose(bool disposing)
        {
            // The Graphics is disposed only through an explicit Dispose. The finalizer path leaves
            // it alone.
            if (disposing)
            {
                if (!disposed)
                {
                    // Clean up all managed objects which implement the IDisposable interface
                    // by calling the Dispose method.
                    _Graphics.Dispose();
                    disposed = true;
                }
            }
        }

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
        }

        /// <summary>
        /// Contents
        /// </summary>
        public string Contents
        {
            get { return _CallbackData.pszContents; }
        }

        /// <summary>
        /// Graphics
        /// </summary>
        public Graphics Graphics
        {
            get { return _Graphics; }
        }


        /// <summary>
        /// ClipRectangle
        /// </summary>
        public Rectangle ClipRectangle
        {
            // The paint rectangle is converted by an explicit cast each time it is read.
            get { return (Rectangle)_CallbackData.rcPaint; }
        }


        /// <summary>
        /// CallbackData
        /// </summary>
        public LlDrawUserObj CallbackData
        {
            get { return _CallbackData; }
        }
        #endregion
    }
}
