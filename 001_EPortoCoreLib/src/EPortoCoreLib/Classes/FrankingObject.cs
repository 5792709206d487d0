/*
 * Models one franking: recipient and sender addresses, product, image and display settings, with
 * change notification for UI binding. Address validity is computed lazily by measuring the address
 * text with GDI+ against fixed pixel limits. The result is cached in nullable flags, cleared
 * whenever an address getter is read, and recomputed when a bound address reports an
 * AddressCombined change. Identity rests on a lazily created GUID string: equality, hashing, Name
 * and ToString all derive from it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using EPortoCoreLib.Data;
using System.Drawing;

namespace EPortoCoreLib.Classes
{
    [Serializable]
    public class FrankingObject : INotifyPropertyChanged, Interfaces.IFrankingObject, ICloneable
    {
        /// <summary>
        /// Defaults: a new franking is active, and recipient validation measures text in 9-point
        /// Arial unless FontSize or FontName are changed.
        /// </summary>
        private bool active = true;
        private double fontSize = 9;
        private string fontName = "Arial";

        /// <summary>
        /// The event's backing delegate is excluded from serialization, so subscribers are not
        /// written out with the object and a deserialized copy starts with none.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        
        private int id;
        private String guid;

        private bool isEmbedded;
        private bool isPurchased;
        private Address recipient;
        /// <summary>
        /// Cached validity: null means not computed yet, and the property getters fill it in on
        /// demand.
        /// </summary>
        private bool? recipientValíd;
        private Address sender;
        private bool? senderValíd;
        private Product product;
        private Interfaces.IFrankingImage frankingImage;

        /// <summary>
        /// The first read after the cache is cleared measures the address, stores the result and
        /// raises a change notification from inside the getter. Reading Recipient clears the cache,
        /// so the next read measures again.
        /// </summary>
        public bool RecipientValíd
        {
            get
            {
                if (!recipientValíd.HasValue)
                {
                    recipientValíd = ValidateRecipientAddress();
                    OnPropertyChanged(new PropertyChangedEventArgs("RecipientValíd"));
                }
                return recipientValíd.Value;
            }
            set
            {
                recipientValíd = value;
                OnPropertyChanged(new PropertyChangedEventArgs("RecipientValíd"));
            }
        }

        /// <summary>
        /// Same lazy pattern as RecipientValíd, applied to the sender and notified under the name
        /// SenderValid.
        /// </summary>
        public bool SenderValid
        {
            get
            {
                if (!senderValíd.HasValue)
                {
                    senderValíd = ValidateSenderAddress();
                    OnPropertyChanged(new PropertyChangedEventArgs("SenderValid"));
                }
                return senderValíd.Value;
            }
            set {
                senderValíd = value;
                OnPropertyChanged(new PropertyChangedEventArgs("SenderValid"));
            }
        }

        /// <summary>
        /// The guid of the franking object. 
        /// </summary>
        public String GUID
        {
            get
            {
                // A null or empty value is replaced on first read with a new braced GUID, so the
                // getter never returns empty and assigning an empty string just leads to a fresh
                // GUID.
                if (string.IsNullOrEmpty(guid))
                {
                    guid = Guid.NewGuid().ToString("B");
                }
                return guid;
            }
            set
            {
                guid = value;
            }
        }

        /// <summary>
        /// Is this franking purchased already?
        /// </summary>
        public bool IsPurchased
        {
            get { return isPurchased; }
            set { isPurchased = value; }
        }

        /// <summary>
        /// Whether the franking is currently isp_Embedded into the mail merge document or set as HtmlObject as bookmark.
        /// </summary>
        public bool IsEmbedded
        {
            get { return isEmbedded; }
            set { isEmbedded = value; }
        }

        /// <summary>
        /// The ID of the franking object. 
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Controls the Visibility of the DocumentTaskPane.
        /// </summary>
        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Active"));
            }
        }

        /// <summary>
        /// The recipient of the franking.
        /// </summary>
        public Address Recipient
        {
            // Every read discards the cached validity, since the caller may change the returned
            // address; the validators read the field directly so they do not clear their own
            // result.
            get 
            {
                recipientValíd = null;
                return recipient;
            }
            set 
            {
                recipient = value;
                // A handler is attached to each non-null address assigned here so that
                // AddressCombined changes revalidate it; assigning null just stores null.
                if (recipient != null)
                {
                    recipient.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(recipient_PropertyChanged);
                }
                OnPropertyChanged(new PropertyChangedEventArgs("Recipient"));
            }
        }

        /// <summary>
        /// The product of the franking.
        /// </summary>
        public Product Product
        {
            get { return product; }
            set
            {
                product = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Product"));
            }
        }

        /// <summary>
        /// The image url pointing to the image file.
        /// </summary>
        public Interfaces.IFrankingImage FrankingImage
        {
            get { return frankingImage; }
            set
            {
                frankingImage = value;
                OnPropertyChanged(new PropertyChangedEventArgs("FrankingImage"));
            }
        }

        /// <summary>
        /// The sender of the franking.
        /// </summary>
        public Address Sender
        {
            get 
            {
                // Like Recipient, every read of Sender discards the cached sender validity.
                senderValíd = null;
                return sender;
            }
            set
            {
                sender = value;
                if (sender != null)
                {
                    sender.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(sender_PropertyChanged);
                }
                OnPropertyChanged(new PropertyChangedEventArgs("Sender"));
            }
        }

        /// <summary>
        /// The font size of the plain text format that should be used on franking images.
        /// </summary>
        public double FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        /// <summary>
        /// The font name of the plain text format that should be used on franking images.
        /// </summary>
        public string FontName
        {
            get { return fontName; }
            set { fontName = value; }
        }

        /// <summary>
        /// Name of the DocumentTaskPane.
        /// </summary>
        public String Name
        {
            // Reading Name creates the GUID if none is set, giving "franking_" followed by the
            // braced GUID.
            get { return String.Format("franking_{0}", this.GUID); }
        }

        /// <summary>
        /// Creates an instance of the FrankingObject class.
        /// </summary>
        public FrankingObject()
        {
        }

        private bool ValidateRecipientAddress()
        {
            Log.Info("FrankingObject.ValidateAddress");
            bool validAddr = true;

            // No recipient or empty address text counts as valid.
            if (recipient == null || string.IsNullOrEmpty(recipient.AddressCombined)) 
                return validAddr;

            try
            {
                // A FontSize of zero or below makes the Font constructor throw ArgumentException;
                // the catch logs it and the address then counts as valid.
                using (Font f = new Font(FontName, (float)FontSize, System.Drawing.FontStyle.Regular))
                {
                    System.Drawing.Bitmap bm = new System.Drawing.Bitmap(1062, 531);

                    // At 300 dpi one point is 300/72 pixels, so the default 9-point font is 37.5
                    // pixels per em; the limits below are pixels of this bitmap.
                    bm.SetResolution(300f, 300f);

                    const float w = 791.34f; // Pixel
                    const float h = 248.03f; // Pixel

                    StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);

                    using (Graphics g = Graphics.FromImage(bm))
                    {
                        // The evaluated text is measured when present, otherwise the raw
                        // AddressCombined. NoWrap keeps each line unbroken, so the width is the
                        // longest line and the height grows with the line count.
                        SizeF size = g.MeasureString(string.IsNullOrEmpty(recipient.AddressCombinedEvaluated) ? recipient.AddressCombined : recipient.AddressCombinedEvaluated, f, 1062, stringFormat);
                        // Exceeding either limit marks the address invalid.
                        if (size.Width > w || size.Height > h)
                        {
                            Log.Debug("Address is invalid");
                            validAddr = false;
                        }
                    }
                }
            }
            catch (ArgumentException e)
            {
                Log.Error(e);
            }

            return validAddr;
        }

        private bool ValidateSenderAddress()
        {
            Log.Info("FrankingObject.ValidateAddress");
            bool validAddr = true;

            if (sender == null || string.IsNullOrEmpty(sender.AddressCombined)) 
                return validAddr;

            try
            {
                // The sender is measured at a fixed 6-point size, ignoring FontSize, and only its
                // width is checked.
                using (Font f = new Font(FontName, 6f/* Pt */, System.Drawing.FontStyle.Regular))
                {
                    System.Drawing.Bitmap bm = new System.Drawing.Bitmap(1062, 531);

                    bm.SetResolution(300f, 300f);

                    const float w = 992.13f; // Pixel

                    StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);

                    using (Graphics g = Graphics.FromImage(bm))
                    {
                        // The text is passed through
                        // StringHelper.ReplaceCarriageReturnsAndLineFeeds with the " · "
                        // separator, so the one-line form is measured against 992.13 pixels.
                        if (g.MeasureString(StringHelper.ReplaceCarriageReturnsAndLineFeeds(string.IsNullOrEmpty(sender.AddressCombinedEvaluated) ? sender.AddressCombined : sender.AddressCombinedEvaluated, " · "), f, 1062, stringFormat).Width > w)
                        {
                            Log.Debug("Address is invalid");
                            validAddr = false;
                        }
                    }
                }
            }
            catch (ArgumentException e)
            {
                Log.Error(e);
            }

            return validAddr;
        }

        /// <summary>
        /// Formats the sender address as a single line.
        /// </summary>
        /// <returns></returns>
        private string FormattedSenderAddress()
        {
            string replaceString = " · ";
            if (sender == null || string.IsNullOrEmpty(sender.AddressCombined)) 
                return string.Empty;

            // Example: "A\r\nB\n" trims to "A\r\nB", becomes "A\r · B", then "A ·  · B", and
            // collapsing the doubled separator leaves "A · B".
            return sender.AddressCombined.Trim(new char[]{'\n', '\r'})       //remove leading and trailing line feeds and carriage returns
                                         .Replace("\n", replaceString)       //replace remaining line feeds with the replace string
                                         .Replace("\r", replaceString)       //replace remaining carriage returns with the replace string
                                         .Replace(replaceString + replaceString, replaceString); //remove double replace strings
        }

        /// <summary>
        /// Notifies gui binding listeners of updated properties.
        /// </summary>
        /// <param name="e">The property changed event hanlder.</param>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // PropertyChanged is null while nobody is subscribed, hence the check.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Returns Name, so calling it also creates the GUID if none exists yet.
            return Name;
        }

// Listener's start Here

        private void sender_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only AddressCombined changes trigger revalidation; assigning through the setter
            // caches the result and raises SenderValid.
            if (e.PropertyName.Equals("AddressCombined"))
            {
                SenderValid = ValidateSenderAddress();
            }
        }

        private void recipient_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Same as the sender handler, for the recipient and RecipientValíd.
            if (e.PropertyName.Equals("AddressCombined"))
            {
                RecipientValíd = ValidateRecipientAddress();
            }
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public FrankingObject Clone()
        {
            // MemberwiseClone is shallow: the copy shares the Address, Product and image
            // references, the guid string and the event subscribers. If a GUID exists already, the
            // clone compares equal to the original; if not, each later creates its own and they
            // differ. Handlers on the shared addresses still update the original instance.
            return (FrankingObject)this.MemberwiseClone();
        }

        #endregion

        /// <summary>
        /// Identical references are equal, a null and a non-null object are not, and otherwise the
        /// GUID strings decide by ordinal comparison; reading GUID here may create one on either
        /// side.
        /// </summary>
        public static bool operator ==(FrankingObject fo1, FrankingObject fo2)
        {
            if (object.ReferenceEquals(fo1, fo2)) { return true; }
            if (object.ReferenceEquals(fo1, null) || object.ReferenceEquals(fo2, null)) { return false; }
            return fo1.GUID.Equals(fo2.GUID);
        }

        public static bool operator ==(FrankingObject fo1, String guid)
        {
            // Compares against a raw GUID string with case-sensitive ordinal equality; a null
            // object gives false, and so does a null string, since GUID never returns null.
            return !object.ReferenceEquals(fo1, null) && fo1.GUID.Equals(guid);
        }

        public override bool Equals(object obj)
        {
            // Anything that is not a FrankingObject, including null, is unequal; otherwise the ==
            // overload above decides.
            if (!(obj is FrankingObject)) { return false; }
            return this == (FrankingObject) obj;
        }

        public override int GetHashCode()
        {
            // Hashes the GUID so that equal objects hash alike; assigning GUID afterwards changes
            // the hash of an object already held in a hash-based collection.
            return GUID.GetHashCode();
        }

        public static bool operator !=(FrankingObject fo1, FrankingObject fo2)
        {
            // C# requires == and != in pairs; both != overloads simply negate the matching ==
            // overload.
            return !(fo1 == fo2);
        }

        public static bool operator !=(FrankingObject fo1, String guid)
        {
            return !(fo1 == guid);
        }


        public static bool operator <(FrankingObject fo1, FrankingObject fo2)
        {
            // No ordering is defined: every use of < or > with a FrankingObject or a GUID string
            // throws NotSupportedException.
            throw new NotSupportedException();
        }

        public static bool operator >(FrankingObject fo1, FrankingObject fo2)
        {
            throw new NotSupportedException();
        }

        public static bool operator <(FrankingObject fo1, String guid)
        {
            throw new NotSupportedException();
        }

        public static bool operator >(FrankingObject fo1, String guid)
        {
            throw new NotSupportedException();
        }
    }
}
