/*
 * Static image utilities for the franking renderer. They centre an image on a fixed-size bitmap,
 * round-trip PNG images through Base64 and temp files, and convert millimetres to pixels at 25.4
 * mm per inch. Most methods log certain exceptions and return a fallback value (null, an empty
 * string, or a partly built bitmap) instead of throwing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace EPortoAddIn.Helpers
{
    public static class GraphicsHelper
    {
        /// <summary>
        /// Points per inch and millimetres per inch, used by the unit conversions below.
        /// </summary>
        public const float POINT_PER_INCH = 72.0f;
        public const float INCH_IN_MILLIMETER = 25.4f;

        public static Bitmap CopyToBitmap(Image image, Size newImageSize, Color newImageBackgroundColor)
        {
            Bitmap newImage = null;

            try
            {
                // create an empty Bitmap image
                newImage = new Bitmap(newImageSize.Width, newImageSize.Height);
                // The copy takes on the source DPI, so later millimetre conversions on it match
                // the source image.
                newImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

                // turn the Bitmap into a Graphics object
                using (Graphics gr = Graphics.FromImage(newImage))
                {
                    // clear the background
                    gr.Clear(newImageBackgroundColor);

                    // determine x,y coordinates to copy the image from
                    float xCorOrigImage = (newImage.Width - image.Width) / 2;
                    float yCorOrigImage = (newImage.Height - image.Height) / 2;

                    // The offsets use integer division before the float cast: a 590-wide target
                    // and a 401-wide image give 189/2 = 94. An image larger than the target gets a
                    // negative offset and is cropped equally on both sides.
                    gr.DrawImage(image, xCorOrigImage, yCorOrigImage);
                }

            }
            catch (ArgumentNullException ane)
            {
                // After an ArgumentNullException, the bitmap built so far, or null if none was
                // built, is returned; other exceptions propagate.
                EPortoCoreLib.Classes.Log.Error(ane);
            }

            return newImage;
        }

        public static string ToBase64String(Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException();
            }

            String cipher = String.Empty;

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    // InsertLineBreaks splits the text every 76 characters;
                    // Convert.FromBase64String below ignores that whitespace when decoding.
                    cipher = Convert.ToBase64String(ms.ToArray(), Base64FormattingOptions.InsertLineBreaks);
                }

            }
            catch (ArgumentException ae)
            {
                EPortoCoreLib.Classes.Log.Error(ae);
            }

            return cipher;
        }

        public static Image FromBase64String(string base64String)
        {
            if (base64String == null)
            {
                throw new ArgumentNullException();
            }

            try
            {
                Byte[] b = Convert.FromBase64String(base64String);

                using (MemoryStream ms = new MemoryStream(b))
                {
                    using (Image loadedImage = Image.FromStream(ms))
                    {
                        // The Bitmap copy is needed because Image.FromStream requires its stream
                        // to stay open for the image's lifetime; copying lets both the stream and
                        // the loaded image be disposed here.
                        return new Bitmap(loadedImage);
                    }
                }
            }
            catch (ArgumentException ae)
            {
                // An unreadable image raises ArgumentException and gives null; malformed Base64
                // raises FormatException, which is not caught here.
                EPortoCoreLib.Classes.Log.Error(ae);
            }

            return null;
        }

        public static string SaveImageToTempPNGFile(Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException();
            }

            String tempFile = String.Empty;

            try
            {
                // GetTempFileName creates an empty .tmp file and the PNG is written under that
                // name. After a caught error, the returned path may point to that empty file, or
                // be empty if creating the file failed.
                tempFile = Path.GetTempFileName();
                image.Save(tempFile, System.Drawing.Imaging.ImageFormat.Png);
            }
            catch (ArgumentException ae)
            {
                EPortoCoreLib.Classes.Log.Error(ae);
            }
            catch (ExternalException ee)
            {
                EPortoCoreLib.Classes.Log.Error(ee);
            }
            catch (IOException ioe)
            {
                EPortoCoreLib.Classes.Log.Error(ioe);
            }

            return tempFile;
        }

        /// <summary>
        /// Calculates matched rectangle from millimeter to pixel
        /// </summary>
        /// <param name="rectInMillimeter"></param>
        /// <param name="horizontalResolution"></param>
        /// <param name="verticalResolution"></param>
        /// <returns></returns>
        public static RectangleF MillimetersToPixel(RectangleF rectangleInMillimeter, float horizontalResolution, float verticalResolution)
        {
            // Example at 300 dpi: 25.4 mm maps to 300 pixels; unlike the Size overload, the values
            // stay fractional here.
            return new RectangleF(rectangleInMillimeter.X * horizontalResolution / INCH_IN_MILLIMETER,
                rectangleInMillimeter.Y * verticalResolution / INCH_IN_MILLIMETER,
                rectangleInMillimeter.Width * horizontalResolution / INCH_IN_MILLIMETER,
                rectangleInMillimeter.Height * verticalResolution / INCH_IN_MILLIMETER);
        }

        public static Size MillimetersToPixel(Size sizeInMillimeter, float horizontalResolution, float verticalResolution)
        {
            // The int cast truncates: 50 mm at 300 dpi is 590.55 and becomes 590.
            return new Size((int)(sizeInMillimeter.Width * horizontalResolution / INCH_IN_MILLIMETER),
                (int)(sizeInMillimeter.Height * verticalResolution / INCH_IN_MILLIMETER));
            
        }

        public static float TrimFontSizeToResolution(float fontSize, float imageResolution)
        {
            // Converts the points with WordHelper.PointsToPixel, multiplies by 72 and divides by
            // the image's resolution.
            return ((EPortoCoreLib.Classes.WordHelper.PointsToPixel(fontSize) * POINT_PER_INCH) / imageResolution);
        }

    }
}
