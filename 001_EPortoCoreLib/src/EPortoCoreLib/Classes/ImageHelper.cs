using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// Helper class which provides methods used for printing.
    /// </summary>
    public sealed class ImageHelper
    {
        /// <summary>
        /// Gets an image from the committed usercontrol.
        /// </summary>
        /// <param name="uc">The source usercontrol.</param>
        /// <returns>The created image.</returns>
        public static Bitmap GetImageFromControl(UserControl uc)
        {
            Log.Info("ImageHelper.GetImageFromControl");

            Bitmap im = null;

            try
            {
                // Copies from the control's display device context rather than asking the control
                // to draw itself.
                Graphics g = uc.CreateGraphics();

                Log.Debug("Create new image(" + uc.Width + "x" + uc.Height + ")");

                // A zero width or height makes the Bitmap constructor throw ArgumentException.
                // This is logged, and null is returned.
                im = new Bitmap(uc.Width, uc.Height, g);
                Graphics newGraphics = Graphics.FromImage(im);

                IntPtr dc1 = g.GetHdc();
                IntPtr dc2 = newGraphics.GetHdc();

                NativeMethods.BitBlt(dc2, 0, 0, uc.Width, uc.Height, dc1, 0, 0, 13369376);

                g.ReleaseHdc(dc1);
                newGraphics.ReleaseHdc(dc2);
            }
            catch (ArgumentException e)
            {
                Log.Error(e);
            }

            return im;
        }

        /// <summary>
        /// Saves an image to a file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="img">The image.</param>
        public static void SaveImageToFile(String filename, Image img)
        {
            // Always BMP, whatever the file extension says.
            SaveImageToFile(filename, img, ImageFormat.Bmp);
        }

        /// <summary>
        /// Saves an image to a file and encodes it with the committed ImageFormat.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="img">The image.</param>
        /// <param name="imgFomat">The image format.</param>
        public static void SaveImageToFile(String filename, Image img, ImageFormat imgFomat)
        {
            Log.Info("ImageHelper.GetImageFromControl");

            try
            {
                // The existing file is deleted first so the save replaces it. Failures are logged
                // and swallowed; callers get no signal that nothing was written.
                if (File.Exists(filename))
                    File.Delete(filename);

                img.Save(filename, imgFomat);
            }
            catch (ArgumentException e)
            {
                Log.Error(e);
            }
            catch (IOException e)
            {
                Log.Error(e);
            }
            catch (NotSupportedException e)
            {
                Log.Error(e);
            }
            catch (UnauthorizedAccessException e)
            {
                Log.Error(e);
            }
            catch (System.Runtime.InteropServices.ExternalException e)
            {
                Log.Error(e);
            }
        }
    }
}
