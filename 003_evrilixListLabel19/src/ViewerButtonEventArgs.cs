using System;
using System.Windows.Forms;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// ViewerButtonStateEventArgs
    /// </summary>
    public class ViewerButtonStateEventArgs : EventArgs
    {
        private int _Id;
        private IWin32Window _ViewerWindow;

        /// <summary>
        /// ViewerButtonStateEventArgs
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state"></param>
        /// <param name="viewerWindow"></param>
        public ViewerButtonStateEventArgs(int id, LlViewerButtonState state, IWin32Window viewerWindow)
        {
            _Id = id;
            // State can be changed by a handler, while Id and the window are fixed.
            State = state;
            _ViewerWindow = viewerWindow;
        }

        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            get { return _Id; }
        }

        /// <summary>
        /// Action
        /// </summary>
        public LlViewerAction Action
        {
            // The id is reinterpreted as LlViewerAction. An id with no matching member gives an
            // unnamed enum value rather than an error.
            get { return (LlViewerAction)_Id; }
        }

        /// <summary>
        /// State
        /// </summary>
        public LlViewerButtonState State { get; set; }

        /// <summary>
        /// ViewerWindow
        /// </summary>
        public IWin32Window ViewerWindow
        {
            get { return _ViewerWindow; }
        }
    }

    /// <summary>
    /// ViewerButtonClickedEventArgs
    /// </summary>
    public class ViewerButtonClickedEventArgs : EventArgs
    {
        private int _Id;
        private IWin32Window _ViewerWindow;

        /// <summary>
        /// ViewerButtonClickedEventArgs
        /// </summary>
        /// <param name="id"></param>
        /// <param name="viewerWindow"></param>
        public ViewerButtonClickedEventArgs(int id, IWin32Window viewerWindow)
        {
            // Id and window are fixed at construction. IsProcessed starts false and is set by a
            // handler that handled the click.
            _Id = id;
            _ViewerWindow = viewerWindow;
        }

        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            get { return _Id; }
        }

        /// <summary>
        /// Action
        /// </summary>
        public LlViewerAction Action
        {
            // This uses the same id-to-action cast as ViewerButtonStateEventArgs.
            get { return (LlViewerAction)_Id; }
        }

        /// <summary>
        /// IsProcessed
        /// </summary>
        public bool IsProcessed { get; set; }

        /// <summary>
        /// ViewerWindow
        /// </summary>
        public IWin32Window ViewerWindow
        {
            get { return _ViewerWindow; }
        }
    }
}
