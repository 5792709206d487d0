using System.Text.RegularExpressions;
using System;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// A class for representing a specified barcode.
    /// </summary>
    public class LlBarcode
    {
        #region Member fields 
        /// <summary>
        /// The setter stores values unchanged, so content assigned after construction is never
        /// reformatted.
        /// </summary>
        private string m_Content;
        private LlBarcodeType m_BarcodeType;
        private LlBarcodeTextmode m_Textmode;
        #endregion Member fields 

        #region Constructor and destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="LlBarcode"/> class.
        /// </summary>
        /// <param name="content">The content holding the barcodes information.</param>
        /// <param name="barcodeType">The barcodes type. Determines the barcode symbology.</param>
        /// <seealso cref="LlBarcodeType"/>
        public LlBarcode(string content, LlBarcodeType barcodeType)
        {
            // Fill member fields
            Content = Format(content, barcodeType);
            // Format reads content.Length for the types it reshapes, so null content throws there,
            // while other types pass null through. Neither constructor sets Textmode, which keeps
            // its default value.
            BarcodeType = barcodeType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LlBarcode"/> class.
        /// </summary>
        /// <param name="content">The content holding the barcodes information.</param>
        /// <param name="barcodeType">The barcodes type. Determines the barcode symbology.</param>
        /// <param name="applyFormat">If true the content will be formatted according to the barcode type.</param>
        /// <seealso cref="LlBarcodeType"/>
        public LlBarcode(string content, LlBarcodeType barcodeType, bool applyFormat)
        {
            // With applyFormat false the caller's text is kept verbatim, such as an EAN13 value
            // already split with '|'.
            if (applyFormat == true)
                Content = Format(content, barcodeType);
            else
                Content = content;
            BarcodeType = barcodeType;
        }
        #endregion Constructor and destructor

        #region Public properties
        /// <summary>
        /// Gets or sets the content of the barcode.
        /// </summary>
        public string Content
        {
            get
            {
                return m_Content;
            }
            set
            {
                m_Content = value;
            }
        }

        /// <summary>
        /// Gets or sets the Type of the barcode.
        /// </summary>
        /// <seealso cref="LlBarcodeType"/>
        public LlBarcodeType BarcodeType
        {
            get
            {
                return m_BarcodeType;
            }
            set
            {
                m_BarcodeType = value;
            }
        }

        /// <summary>
        /// Gets or sets the Textmode of the barcode.
        /// </summary>
        /// <seealso cref="LlBarcodeTextmode"/>
        public LlBarcodeTextmode Textmode
        {
            get
            {
                return m_Textmode;
            }
            set
            {
                m_Textmode = value;
            }
        }
        #endregion Public properties

        /// <summary>
        /// Separators are inserted only for the exact lengths listed below; any other length or
        /// type returns the input unchanged.
        /// </summary>
        private static string Format(string content, LlBarcodeType barcodeType)
        {
            string rValue = content;
            try
            {
                switch (barcodeType)
                {
                    case LlBarcodeType.EAN13:
                        switch (content.Length)
                        {
                            case 12:
                                // 123456789012 becomes 12|34567|89012.
                                rValue = content.Substring(0, 2) + "|" + content.Substring(2, 5) + "|" + content.Substring(7, 5);
                                break;
                            // Thirteen characters are returned as given.
                            case 13:
                                break;
                            case 14:
                            case 17:
                                // Everything after twelve characters is kept as one more group: 14
                                // characters give 12|34567|89012|34, and 17 give a five-digit last
                                // group.
                                rValue = content.Substring(0, 2) + "|" + content.Substring(2, 5) + "|" + content.Substring(7, 5) + "|" + content.Substring(12);
                                break;
                        }
                        break;
                    case LlBarcodeType.EAN8:
                        if (content.Length == 7)
                            rValue = content.Substring(0, 2) + "|" + content.Substring(2);
                        break;
                    case LlBarcodeType.UPCA:
                        if (content.Length == 11)
                            rValue = content.Substring(0, 1) + "|" + content.Substring(1, 5) + "|" + content.Substring(6, 5);
                        break;
                    case LlBarcodeType.UPCE:
                        if (content.Length == 7)
                            rValue = content.Substring(0, 1) + "|" + content.Substring(1);
                        break;
                    case LlBarcodeType.Postnet:
                        if (content.Length == 9 || content.Length == 11)
                            rValue = content.Substring(0, 5) + "-" + content.Substring(5);
                        break;
                    case LlBarcodeType.DP_Identcode:
                        if (content.Length == 11)
                            rValue = content.Substring(0, 2) + "." + content.Substring(2, 5) + "." + content.Substring(7);
                        break;
                    case LlBarcodeType.DP_Leitcode:
                        if (content.Length == 13)
                            rValue = content.Substring(0, 5) + "." + content.Substring(5, 3) + "." + content.Substring(8, 3) + "." + content.Substring(11);
                        break;
                    case LlBarcodeType.ISBN:
                        if (content.Length == 12)
                            rValue = content.Substring(0, 3) + "|" + content.Substring(3, 9);
                        break;
                    default:
                        break;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // Just a precaution for whenever we miscalculated the size of input
                // params provided by the user.
            }
            // rValue is replaced only after a whole concatenation succeeds, so when the catch is
            // taken the unformatted input comes back.
            return rValue;
        }

        /// <summary>
        /// Validates the given <paramref name="content"/> against the given <paramref name="barcodeType"/>.
        /// </summary>
        /// <param name="content">The content which should be validated.</param>
        /// <param name="barcodeType">The <see cref="LlBarcodeType"/> which should be used for validation.</param>
        /// <returns><see langword="true"/> if the barcodes content is correct otherwise <see langword="false"/>.</returns>
        public static bool IsWellformed(String content, LlBarcodeType barcodeType)
        {
            // Barcode types are grouped by regular expressions.
            switch (barcodeType)
            {
                case LlBarcodeType.FIM:
                    return Regex.IsMatch(content, "^[ABC]$");

                case LlBarcodeType.Codabar:
                    // Exactly seven characters: a start letter A-D, five data characters and a
                    // stop letter A-D, and the last check requires start and stop to be the same
                    // letter.
                    return Regex.IsMatch(content, "^[ABCD]{1}[0-9\\-\\$\\:\\/\\.\\+]{5}[ABCD]{1}$") && content[0] == content[content.Length - 1];

                //Different variants of the same regular expression
                case LlBarcodeType.EAN13:
                    // Accepts twelve digits split 2-5-5 or 3-4-5, each optionally followed by a
                    // two- or five-digit group, which covers what Format produces for 12, 14 and
                    // 17 characters, or the thirteen digits it returns as given.
                    return Regex.IsMatch(content, "^\\d{13}$")
                        || Regex.IsMatch(content, "^\\d{2}\\|\\d{5}\\|\\d{5}$")
                        || Regex.IsMatch(content, "^\\d{2}\\|\\d{5}\\|\\d{5}\\|\\d{2}$")
                        || Regex.IsMatch(content, "^\\d{2}\\|\\d{5}\\|\\d{5}\\|\\d{5}$")
                        || Regex.IsMatch(content, "^\\d{3}\\|\\d{4}\\|\\d{5}$")
                        || Regex.IsMatch(content, "^\\d{3}\\|\\d{4}\\|\\d{5}\\|\\d{2}$")
                        || Regex.IsMatch(content, "^\\d{3}\\|\\d{4}\\|\\d{5}\\|\\d{5}$");

                case LlBarcodeType.EAN8:
                    // Accepts Format's 2|5 output or the bare seven digits.
                    return Regex.IsMatch(content, "^\\d{2}\\|\\d{5}$")
                        || Regex.IsMatch(content, "^\\d{7}$");

                case LlBarcodeType.EAN14:
                case LlBarcodeType.UCC14:
                    return Regex.IsMatch(content, "^\\d{14}$");

                case LlBarcodeType.PZN:
                    return Regex.IsMatch(content, "^\\d{6}$");

                case LlBarcodeType.PZN8:
                    return Regex.IsMatch(content, "^\\d{7}$");

                case LlBarcodeType.UPCA:
                    return Regex.IsMatch(content, "^\\d{1}\\|\\d{5}\\|\\d{5}$")
                        || Regex.IsMatch(content, "^\\d{11}$");

                case LlBarcodeType.UPCE:
                    return Regex.IsMatch(content, "^\\d{1}\\|\\d{6}$")
                        || Regex.IsMatch(content, "^\\d{7}$");

                case LlBarcodeType.Code2of5_Industrial:
                case LlBarcodeType.Code2of5_Datalogic:
                case LlBarcodeType.Code2of5_Matrix:
                    // Digits only, at least one.
                    return Regex.IsMatch(content, "^[0-9]+$");

                case LlBarcodeType.German_Parcel:
                    return Regex.IsMatch(content, "^[0-9]+$") && content.Length % 2 == 0;

                case LlBarcodeType.Code2of5_Interleaved:
                    // Interleaved 2 of 5 encodes digits in pairs, so the count must be even.
                    return Regex.IsMatch(content, "^[0-9]+$") && content.Length % 2 == 0;

                case LlBarcodeType.MSI:
                    return Regex.IsMatch(content, "^[0-9A-F]+$");

                case LlBarcodeType.Postnet:
                    return Regex.IsMatch(content, "^\\d{5}$")
                        || Regex.IsMatch(content, "^\\d{5}(\\||\\-)\\d{4}$")
                        || Regex.IsMatch(content, "^\\d{5}(\\||\\-)\\d{6}$");

                case LlBarcodeType.DP_Identcode:
                    return Regex.IsMatch(content, "^\\d{2}\\.\\d{6}\\.\\d{3}$")
                        || Regex.IsMatch(content, "^\\d{2}\\.\\d{5}\\.\\d{4}$")
                        || Regex.IsMatch(content, "^\\d{2}\\.\\d{4}\\.\\d{5}$")
                        || Regex.IsMatch(content, "^\\d{2}\\.\\d{3}\\.\\d{6}$");

                case LlBarcodeType.DP_Leitcode:
                    return Regex.IsMatch(content, "^\\d{5}\\.\\d{3}\\.\\d{3}\\.\\d{2}$");

                case LlBarcodeType.SCC:
                    return Regex.IsMatch(content, "^\\d{17}$")
                        || Regex.IsMatch(content, "^\\d{19}$");

                case LlBarcodeType.ISBN:
                    return Regex.IsMatch(content, "^\\d{3}\\|\\d{9}$");

                case LlBarcodeType.GS1:
                case LlBarcodeType.GS1Truncated:
                case LlBarcodeType.GS1Stacked:
                case LlBarcodeType.GS1StackedOmni:
                case LlBarcodeType.GS1Limited:
                    // Every GS1 variant here takes exactly thirteen digits.
                    return Regex.IsMatch(content, "^\\d{13}$");

                case LlBarcodeType.IntelligentMail:
                    // The lengths are the 20-digit tracking code alone or with a 5-, 9- or
                    // 11-digit routing code.
                    return Regex.IsMatch(content, "^\\d{20}$")
                        || Regex.IsMatch(content, "^\\d{25}$")
                        || Regex.IsMatch(content, "^\\d{29}$")
                        || Regex.IsMatch(content, "^\\d{31}$");

                case LlBarcodeType.Code11:
                    return Regex.IsMatch(content, "^[-0-9]+$");

                case LlBarcodeType.Japanese_Postal:
                    // Three digits, a hyphen, four digits, then 1 to 13 digits, hyphens or capital
                    // letters.
                    return Regex.IsMatch(content, "^\\d{3}-\\d{4}[-0-9A-Z]{1,13}$");
                    
                case LlBarcodeType.Code3of9:
                case LlBarcodeType.Code39:
                case LlBarcodeType.Code39_CRC43:
                    // The * quantifier lets an empty string pass, and letters must be upper case.
                    return Regex.IsMatch(content, "^[-./$%+*0-9A-Z]*$");

                //All other or unknown barcode types
                default:
                    // Types without a rule are always reported as well-formed.
                    return true;
            }
        }

        /// <summary>
        /// Check the barcodes contetn.
        /// </summary>
        /// <returns><see langword="true"/> if the barcodes content is correct otherwise <see langword="false"/>.</returns>
        /// <seealso cref="IsWellformed(string content, LlBarcodeType barcodeType)"/>
        public bool IsWellformed()
        {
            // The stored Content is checked as it stands, so text from the unformatted constructor
            // or the setter is not reshaped first; null content makes Regex.IsMatch throw
            // ArgumentNullException for the listed types.
            return IsWellformed(Content, BarcodeType);
        }
    }
}
