using System;
using System.Text;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// Provides helper methods used for encoding.
    /// </summary>
    public class EncodingHelper
    {
        /// <summary>
        /// Creates an instance of the EncodingHelper class.
        /// </summary>
        public EncodingHelper()
        {

        }

        /// <summary>
        /// Converts a UTF8 input into a latin1 (iso 8859) output.
        /// </summary>
        /// <param name="src">The UTF8 string to convert.</param>
        /// <returns>Converted string.</returns>
        public static String UnicodeToIso8859(String src)
        {
            var encodingISO8859_1 = Encoding.GetEncoding("iso8859-1");
            var encodingUTF8 = Encoding.UTF8;
            /*
             * The character U+20AC is not present in the iso8859_1 character set.
             * Therefore it will be lost or converted to the unknown token '?'.
             */
            var utf8Bytes = encodingUTF8.GetBytes(src);
            // Each UTF-8 byte becomes one Latin-1 character, so the result has one char per byte:
            // "ä" (two UTF-8 bytes) yields a two-character string.
            var isoBytes = encodingISO8859_1.GetString(utf8Bytes);

            return isoBytes;
        }

        /// <summary>
        /// Converts are latin1 (iso 8859) input into an UTF8 output.
        /// </summary>
        /// <param name="src">The latin1 (iso 8859) string to convert.</param>
        /// <returns>Converted string.</returns>
        public static String Iso8859ToUnicode(String src)
        {
            var encodingISO8859_1 = Encoding.GetEncoding("iso8859-1");
            var encodingUTF8 = Encoding.UTF8;
            // Reverses the above: each char up to U+00FF maps back to one byte, which is then read
            // as UTF-8. Chars above U+00FF become '?'.
            var isoBytes = encodingISO8859_1.GetBytes(src);
            var utf8Bytes = encodingUTF8.GetString(isoBytes);

            return utf8Bytes;
        }
    }
}
