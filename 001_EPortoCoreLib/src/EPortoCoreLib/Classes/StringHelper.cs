using System;
using System.Text.RegularExpressions;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// Provides helper methods for strings and user input.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Simple form of an e-mail address: local part, @, domain with at least one dot.
        /// </summary>
        private static readonly Regex EMailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>
        /// Replaces every line break (CR LF, CR or LF) with the replacement, e.g. "a\r\nb" with
        /// ", " gives "a, b". Null or empty text is returned as it is.
        /// </summary>
        public static string ReplaceCarriageReturnsAndLineFeeds(string text, string replacement)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", replacement);
        }

        /// <summary>
        /// Returns true if the text has the form of an e-mail address.
        /// </summary>
        public static bool ValidateEMail(string eMail)
        {
            if (eMail == null)
            {
                throw new ArgumentNullException("eMail");
            }
            return EMailPattern.IsMatch(eMail.Trim());
        }

        /// <summary>
        /// Returns true if the password holds other characters than white space.
        /// </summary>
        public static bool ValidatePassword(string password)
        {
            if (password == null)
            {
                throw new ArgumentNullException("password");
            }
            return password.Trim().Length > 0;
        }
    }
}
