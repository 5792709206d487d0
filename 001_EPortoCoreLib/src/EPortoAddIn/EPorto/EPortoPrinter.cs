/*
 * Renders a franking onto a new bitmap of a fixed millimetre size. The franking image is centred
 * on a background of the configured colour. Then the recipient and sender addresses are drawn into
 * their millimetre rectangles, converted to pixels at the image's own resolution. Addresses are
 * drawn only when the franking names a font, and each one only when its font size is positive and
 * its address object exists.
 */
using EPortoAddIn.Helpers;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;
using System;
using System.Drawing;
using System.Drawing.Text;



namespace EPortoAddIn.EPorto
{
    public class EPortoPrinter : IEPortoPrinter
    {
        /// <summary>
        /// Millimetre geometry, sender font size and colour come from the settings via
        /// EPortoManager; only the replacement string is checked for null.
        /// </summary>
        public EPortoPrinter(Rectangle recipientRectangleInMM,
                             Rectangle senderRectangleInMM,
                             string senderCarriageReturnsAndLineFeedsReplacementString,
                             float senderFontSize,
                             Size printedImageSizeInMM,
                            Color printedImageBackgroundColor)
        {
            if (senderCarriageReturnsAndLineFeedsReplacementString == null)
            {
                throw new ArgumentNullException("senderCarriageReturnsAndLineFeedsReplacementString is null");
            }

            RecipientRectangleInMM = recipientRectangleInMM;
            SenderRectangleInMM = senderRectangleInMM;
            SenderCarriageReturnsAndLineFeedsReplacementString = senderCarriageReturnsAndLineFeedsReplacementString;
            SenderFontSize = senderFontSize;
            PrintedImageSizeInMM = printedImageSizeInMM;
            PrintedImageBackgroundColor = printedImageBackgroundColor;
        }

        public Rectangle RecipientRectangleInMM { get; set; }

        public Rectangle SenderRectangleInMM { get; set; }

        public string SenderCarriageReturnsAndLineFeedsReplacementString { get; set; }

        public float SenderFontSize { get; set; }

        public Size PrintedImageSizeInMM { get; set; }

        public Color PrintedImageBackgroundColor { get; set; }

        /// <summary>
        /// Prints the Franking including its building block on
        /// to an image with size store in ImageSizeInMM property
        /// </summary>
        /// <param name="franking"></param>
        /// <returns>Image with franking incl. base block</returns>
        public Image PrintFranking(IFrankingObject franking)
        {
            if (franking == null)
            {
                throw new ArgumentNullException("franking is null");
            }
            if (franking.FrankingImage == null)
            {
                return null;
            }

            Image image = franking.FrankingImage.Image;
            // The pixel size follows the source image's DPI: at 300 dpi a 50 x 30 mm target
            // becomes (int)(50*300/25.4)=590 by (int)(30*300/25.4)=354 pixels.
            Image printedFranking = GraphicsHelper.CopyToBitmap(image,
                                        GraphicsHelper.MillimetersToPixel(PrintedImageSizeInMM, image.HorizontalResolution, image.VerticalResolution)
                                        , PrintedImageBackgroundColor);

            if ((franking.FontName != null))
            {
                if (franking.FontSize > 0 && franking.Recipient != null)
                {
                    // The evaluated combined address is preferred; the raw combined address is
                    // used when the evaluated one is null or empty.
                    PrintAddress(printedFranking, string.IsNullOrEmpty(franking.Recipient.AddressCombinedEvaluated) ? franking.Recipient.AddressCombined : franking.Recipient.AddressCombinedEvaluated,
                        franking.FontName, (float)franking.FontSize, RecipientRectangleInMM);
                }

                if (SenderFontSize > 0 && franking.Sender != null)
                {
                    // The sender uses the printer's own font size rather than the franking's, and
                    // its text first passes through
                    // StringHelper.ReplaceCarriageReturnsAndLineFeeds with the configured
                    // replacement string.
                    PrintAddress(printedFranking, StringHelper.ReplaceCarriageReturnsAndLineFeeds(string.IsNullOrEmpty(franking.Sender.AddressCombinedEvaluated) ? franking.Sender.AddressCombined : franking.Sender.AddressCombinedEvaluated, this.SenderCarriageReturnsAndLineFeedsReplacementString),
                        franking.FontName, SenderFontSize, SenderRectangleInMM);
                }
            }

            return printedFranking;
        }

        protected void PrintAddress(Image image, string address, string fontName, float fontSize, Rectangle rectangleInMM)
        {
            // Callers only reach this with a positive font size and non-null image, address and
            // font name.
            if (image == null || address == null || fontName == null || fontSize < 0)
            {
                throw new ArgumentNullException();
            }

            // Converted with the image's own DPI, for example X of 10 mm at 254 dpi lands at
            // 10*254/25.4 = 100 pixels.
            RectangleF rf = GraphicsHelper.MillimetersToPixel(rectangleInMM, image.HorizontalResolution, image.VerticalResolution);

            using (Graphics g = Graphics.FromImage(image))
            {
                using (Font font = new Font(fontName, fontSize, FontStyle.Regular))
                {
                    using (Brush brush = new SolidBrush(Color.Black))
                    {
                        StringFormat sf = new StringFormat();
                        // With NoWrap a long line is not broken at the rectangle's width;
                        // DrawString clips text to the layout rectangle instead.
                        sf.FormatFlags = StringFormatFlags.NoWrap;

                        g.DrawString(address, font, brush, rf, sf);
                    }
                }
            }
        }
    }
}
