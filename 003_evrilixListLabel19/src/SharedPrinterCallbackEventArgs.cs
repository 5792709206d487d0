/*
 * Wraps an LlPrinter callback structure and exposes its device context handle as an IntPtr that
 * handlers can read or replace. Both classes have the same shape and differ only in the event that
 * receives them.
 */
using System;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// ChangeDCPropertiesCreateEventArgs
    /// </summary>
    public class ChangeDCPropertiesCreateEventArgs : EventArgs
    {
        private LlPrinter _CallbackData;

        /// <summary>
        /// ChangeDCPropertiesCreateEventArgs
        /// </summary>
        /// <param name="callbackData"></param>
        public ChangeDCPropertiesCreateEventArgs(LlPrinter callbackData)
        {
            _CallbackData = callbackData;
        }

        /// <summary>
        /// CallbackData
        /// </summary>
        public LlPrinter CallbackData
        {
            get { return _CallbackData; }
        }

        /// <summary>
        /// Handle
        /// </summary>
        public System.IntPtr Handle
        {
            // Widens the int hDC field to an IntPtr.
            get { return (IntPtr)_CallbackData.hDC; }
            // Writes the handle back into the held callback data's hDC field. On a 64-bit process,
            // the explicit IntPtr-to-int conversion throws OverflowException if the value does not
            // fit in 32 bits.
            set { _CallbackData.hDC = (int)value; }
        }
    }

    /// <summary>
    /// ChangeDCPropertiesPageEventArgs
    /// </summary>
    public class ChangeDCPropertiesPageEventArgs : EventArgs
    {
        private LlPrinter _CallbackData;

        /// <summary>
        /// ChangeDCPropertiesPageEventArgs
        /// </summary>
        /// <param name="callbackData"></param>
        public ChangeDCPropertiesPageEventArgs(LlPrinter callbackData)
        {
            _CallbackData = callbackData;
        }

        /// <summary>
        /// CallbackData
        /// </summary>
        public LlPrinter CallbackData
        {
            get { return _CallbackData; }
        }

        /// <summary>
        /// Handle
        /// </summary>
        public System.IntPtr Handle
        {
            // Widens the int hDC field to an IntPtr, in the same way as the create-time class.
            get { return (IntPtr)_CallbackData.hDC; }
            // Writes back to hDC in the held data, with the same 32-bit overflow rule as the
            // create-time setter.
            set { _CallbackData.hDC = (int)value; }
        }
    }
}
