using System;
using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// Represents an Image URL.
    /// </summary>
    public class ImageUrl : INotifyPropertyChanged
    {
        private String path;
        private String name = string.Empty;

        private Uri imageUri;
        private BitmapFrame image;

        public event PropertyChangedEventHandler PropertyChanged;
        

        /// <summary>
        /// The physical path of the image.
        /// </summary>
        public String Path
        {
            get { return path; }
            set
            {
                // The URI and image are set through their properties, raising their events. On
                // failure all three fields are reset directly without those events. Path's own
                // event is raised in both cases.
                try
                {
                    path = value;
                    // new Uri needs an absolute path or URI. A relative path throws
                    // UriFormatException and null throws ArgumentNullException, both ending in the
                    // reset below.
                    ImageUri = new Uri(path);
                    Image = BitmapFrame.Create(ImageUri);
                }
                catch (ArgumentException e)
                {
                    path = null;
                    image = null;
                    imageUri = null;
                    Log.Error(e);
                }
                catch (UriFormatException e)
                {
                    path = null;
                    image = null;
                    imageUri = null;
                    Log.Error(e);
                }

                OnPropertyChanged(new PropertyChangedEventArgs("Path"));
            }
        }

        /// <summary>
        /// Uri of the image.
        /// </summary>
        public Uri ImageUri
        {
            get { return imageUri; }
            set
            {
                imageUri = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ImageUri"));
            }
        }

        /// <summary>
        /// The actual image.
        /// </summary>
        public BitmapFrame Image
        {
            get { return image; }
            set
            {
                image = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Image"));
            }
        }

        /// <summary>
        /// The name of the image.
        /// </summary>
        public String Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Name"));
            }
        }

        /// <summary>
        /// Creates an instance of the ImageUrl class.
        /// </summary>
        public ImageUrl()
        { }

        /// <summary>
        /// Creates an instance of the ImageUrl class.
        /// </summary>
        /// <param name="path">The image path.</param>
        public ImageUrl(String path)
        {
            // Goes through the Path setter, so the image loads at construction.
            this.Path = path;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // May return null after a failed Path assignment.
            return Path;
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
    }
}
