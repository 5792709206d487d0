using System;
using System.Windows;
using System.Windows.Interop;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// Shows the WPF dialogs modally above the host application.
    /// </summary>
    public static class ModalWindow
    {
        /// <summary>
        /// The active WinForms form of the host becomes the owner of the window; without an
        /// active form, the window has no owner.
        /// </summary>
        public static bool? ShowModal(Window window)
        {
            if (window == null)
            {
                throw new ArgumentNullException("window");
            }

            WindowInteropHelper helper = new WindowInteropHelper(window);
            helper.Owner = (System.Windows.Forms.Form.ActiveForm != null) ? System.Windows.Forms.Form.ActiveForm.Handle : IntPtr.Zero;

            return window.ShowDialog();
        }
    }
}
