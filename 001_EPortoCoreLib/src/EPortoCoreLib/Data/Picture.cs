/*
 * Holds one image in whichever forms are available: a file path, a URI, raw bytes, a GDI+ Image
 * and a WPF BitmapImage, building the last two lazily from the bytes or the image. Derived values
 * are cached in fields, so changing ImageBinary later does not refresh an Image or BitmapImage
 * already built. Every setter except ImageBinary and Name raises PropertyChanged. The event and
 * the BitmapImage are excluded from serialization, so the bitmap is rebuilt after deserialization.
 */
namespace EPortoCoreLib.Data
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Media.Imaging;
    using EPortoCoreLib.Classes;

    [Serializable]
    public class Picture : INotifyPropertyChanged
    {
        private string name;
        private Uri imageUri;
        private FileInfo fileInfo;
        private byte[] imageBinary;
        private Image image;
        [NonSerialized]
        private BitmapImage bitmapImage;
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public Picture() { }

        public Picture(string filename)
        {
            fileInfo = new FileInfo(filename);
        }

        public Picture(Uri uri)
        {
            this.ImageUri = uri;
            // The file name is taken from the URI's path, so a URI whose path is /img/stamp.png
            // gives Name stamp.png.
            fileInfo = new FileInfo(uri.AbsolutePath);
        }

        public byte[] ImageBinary
        {
            get
            {
                return this.imageBinary;
            }
            set
            {
                this.imageBinary = value;
            }
        }

        public Uri ImageUri
        {
            get
            {
                return this.imageUri;
            }
            set
            {
                this.imageUri = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ImageUri"));
            }
        }

        public BitmapImage BitmapImage
        {
            get
            {
                try
                {
                    // Raw bytes take precedence over the Image. With neither, null is returned and
                    // nothing is cached, so a later read tries again.
                    if (this.bitmapImage == null)
                    {
                        if (this.imageBinary != null)
                        {
                            using (MemoryStream ms = new MemoryStream(this.imageBinary))
                            {
                                BitmapImage bi = new BitmapImage();
                                bi.BeginInit();
                                // StreamSource gets its own copy of the bytes, because the using
                                // block disposes ms while the bitmap may still read from the
                                // stream it was given after EndInit.
                                bi.StreamSource = new MemoryStream(ms.ToArray());
                                bi.EndInit();
                                this.bitmapImage = bi;
                            }
                        }

                        else if (this.image != null)
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                // The GDI+ image is re-encoded as PNG in memory so WPF can decode
                                // it from that stream.
                                this.image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                                BitmapImage bi = new BitmapImage();
                                bi.BeginInit();
                                bi.StreamSource = new MemoryStream(ms.ToArray());
                                bi.EndInit();
                                this.bitmapImage = bi;
                            }

                        }
                    }
                }

                catch (ArgumentNullException ex)
                {
                    Log.Error(ex);
                }

                return this.bitmapImage;
            }
            set
            {
                this.bitmapImage = value;
                OnPropertyChanged(new PropertyChangedEventArgs("BitmapImage"));
            }
        }

        public Image Image
        {
            get
            {
                // Decoded once from the bytes and then cached. Image.FromStream throws
                // ArgumentException for data that is not an image; only ArgumentNullException is
                // caught, so that error reaches the caller.
                if (this.image == null && this.imageBinary != null)
                {
                    try
                    {
                        // The stream stays open for the lifetime of the image, as GDI+ requires.
                        this.image = Image.FromStream(new MemoryStream(this.imageBinary));
                    }
                    catch (ArgumentNullException ex)
                    {
                        Log.Error(ex);
                    }
                }

                return this.image;
            }
            set
            {
                this.image = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Image"));
            }
        }

        public string Filename
        {
            get
            {
                return this.fileInfo != null ? this.fileInfo.FullName : null;
            }
            set
            {
                // A null value throws ArgumentNullException from FileInfo. A Name computed earlier
                // stays cached and does not follow the new file.
                this.fileInfo = new FileInfo(value);
                OnPropertyChanged(new PropertyChangedEventArgs("Filename"));
            }
        }

        public virtual string Name
        {
            get
            {
                // The computed name is stored, so it is derived only once, and the file name wins
                // over the URI path. Assigning an empty Name makes the next read compute it again.
                if (string.IsNullOrEmpty(this.name))
                {
                    if (fileInfo != null)
                    {
                        this.name = fileInfo.Name;
                    }
                    else if (this.imageUri != null)
                    {
                        this.name = this.imageUri.AbsolutePath;
                    }
                }
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, e);
            }
        }

        public override string ToString()
        {
            // Returns the full path when a file is known, otherwise the Name fallback.
            return fileInfo != null ? fileInfo.FullName : this.Name;
        }
    }
}
