/*
 * Declares Win32 message constants and P/Invoke signatures from user32 and gdi32 for desktop and
 * window device contexts, system metrics, sending messages and bit-block transfers.
 */
using System.Runtime.InteropServices;

namespace EPortoCoreLib.Classes
{
    internal static class NativeMethods
    {
        /// <summary>
        /// These are the standard Win32 message ids: 247 is 0xF7, 276 and 277 are 0x114 and 0x115,
        /// 522 is 0x20A and 15 is 0x0F.
        /// </summary>
        internal const int BM_SETIMAGE = 247;
        internal const int WM_HSCROLL = 276;
        internal const int WM_VSCROLL = 277;
        internal const int WM_MOUSEWHEEL = 522;
        internal const int WM_PAINT = 15;

        [DllImport("user32.dll")]
        public static extern System.IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern System.IntPtr GetDC(System.IntPtr ptr);

        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(int abc);

        [DllImport("user32.dll")]
        public static extern System.IntPtr GetWindowDC(int ptr);

        /// <summary>
        /// A device context obtained from GetDC or GetWindowDC is returned through ReleaseDC.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern System.IntPtr ReleaseDC(System.IntPtr hWnd, System.IntPtr hDc);

        [DllImport("user32.dll")]
        internal static extern bool SendMessage(System.IntPtr hWnd, uint m, int wParam, int lParam);

        [DllImport("gdi32.dll")]
        internal static extern bool BitBlt(System.IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, System.IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
    }
}
