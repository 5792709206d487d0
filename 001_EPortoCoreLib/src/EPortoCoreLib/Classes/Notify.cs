/*
 * Shows modal Windows Forms message boxes: information with OK, yes/no questions and errors with
 * OK, each with its own icon. The Addin variants supply the add-in's fixed caption, so callers
 * pass only the text.
 */
namespace EPortoCoreLib.Classes
{
    using System.Windows.Forms;

    public class Notify
    {
        public Notify()
        {
        }

        public static DialogResult ShowInfoMsgAddin(string message)
        {
            return Notify.ShowInfoMsg(message, "Internetmarke");
        }
        public static DialogResult ApplyInfoMsgAddin(string message)
        {
            return Notify.ApplyInfoMsg(message, "Internetmarke");
        }

        public static DialogResult ShowInfoMsg(string message, string title)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Returns DialogResult.Yes or No, which the caller checks to decide whether to go ahead.
        /// </summary>
        public static DialogResult ApplyInfoMsg(string message, string title)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        
        public static DialogResult ShowErrorMsgAddin(string message)
        {
            // Error messages use the warning icon, with the add-in caption plus "Fehler".
            return Notify.ShowErrorMsg(message, "Internetmarke Fehler");
        }

        public static DialogResult ShowErrorMsg(string message, string title)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
