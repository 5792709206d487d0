using System;
using System.Drawing;
using System.IO;
using EPortoCoreLib.Enums;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Data
{
    ///<summary>
    ///Represents the image of a franking: the prototype, a preview or a bought stamp.
    ///</summary>
    public class FrankingImage : IFrankingImage
    {
        #region member variables

        private Image image;
        private FrankingImageStatus status = FrankingImageStatus.None;
        private bool hasChanged;

        #endregion

        #region getter and setter methods

        /// <summary>
        /// Setting a new image marks the franking image as changed.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                hasChanged = true;
            }
        }

        public FrankingImageStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public bool HasChanged
        {
            get { return hasChanged; }
            set { hasChanged = value; }
        }

        /// <summary>
        /// The image as Base64 encoded PNG; null without an image.
        /// </summary>
        public string ImageBase64
        {
            get
            {
                if (image == null)
                {
                    return null;
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            set { Image = string.IsNullOrEmpty(value) ? null : ImageFromBytes(Convert.FromBase64String(value)); }
        }

        #endregion

        #region constructors

        public FrankingImage()
        { }

        /// <summary>
        /// Creates the image from the bytes of an image file, e.g. a PNG of the stamp archive.
        /// </summary>
        public FrankingImage(byte[] imageBinary)
        {
            if (imageBinary == null)
            {
                throw new ArgumentNullException("imageBinary");
            }
            Image = ImageFromBytes(imageBinary);
        }

        #endregion

        /// <summary>
        /// The stream stays open, as GDI+ reads the image data from it lazily.
        /// </summary>
        private static Image ImageFromBytes(byte[] bytes)
        {
            return Image.FromStream(new MemoryStream(bytes));
        }
    }
}
