using System;
using System.Runtime.InteropServices;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// Internal! The notification interface the RTF editor calls back on; handed to the engine
    /// with LlRTFEditorSetEventSink. The method order is the vtable order.
    /// </summary>
    [ComVisible(true), Guid("c619ce93-c997-4cfe-97d9-d63636a136f7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILlRtfEventSink
    {
        void OnContentsChanged();

        void OnSelectionChanged(int type, int min, int max);

        /// <summary>
        /// The key handlers return true when the key is consumed and the editor must not process it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Bool)]
        bool OnKeyDown(int keyCode, int lParam);

        [return: MarshalAs(UnmanagedType.Bool)]
        bool OnKeyUp(int keyCode, int lParam);

        [return: MarshalAs(UnmanagedType.Bool)]
        bool OnChar(int character, int lParam);

        [return: MarshalAs(UnmanagedType.Bool)]
        bool OnDialogKey([MarshalAs(UnmanagedType.Bool)] bool down, int keyCode, int lParam);
    }
}
