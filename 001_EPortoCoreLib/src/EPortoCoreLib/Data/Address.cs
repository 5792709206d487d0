/*
 * Holds one postal address and renders it as multi-line text. The text is built from the
 * individual parts according to AddressFormat, and is also offered as a one-line, 35-character
 * combo box label and as an untruncated tooltip. The combined text is cached in addressCombined
 * and built lazily on first read. Only setting AddressFormat, or reading while the cache is empty,
 * rebuilds it: changing Name, Street, Zip or City afterwards leaves the cached text as it was.
 * Each string property setter raises PropertyChanged with its own name so bound WPF views refresh.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Enums;

namespace EPortoCoreLib.Data
{
    public class Address : INotifyPropertyChanged
    {
        #region member variables
        
        private int id;
		private int userId;

		private string title;
		private string name;
        private string suffix;
		private string company;
        private string extra;
		private string street;
        private string street2;
        private string street3;
		private string zip;
		private string city;

		/// <summary>
		/// Set by the constructor to a Country with id 1 and name "Deutschland"; ResetAddress
		/// leaves it untouched.
		/// </summary>
		private Country country;

        private long createdAt;

        private bool isDefault;

        //Comboboxstring
		private string addressCombined;

        /// <summary>
        /// Only stored and returned; nothing in this class reads or derives it.
        /// </summary>
        private string addressCombinedEvaluated;

        #endregion

        #region events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
		#region getter and setter methods

        /// <summary>
        /// Setting the format also tries to rebuild the cached combined text, but only if Name,
        /// Street, Zip and City are all filled.
        /// </summary>
        public AddressFormatFlag AddressFormat
        {
            get { return addressFormat; }
            set
            {
                addressFormat = value;
                UpdateAddressCombined();
            }
        }

		public int Id 
		{
			get { return id; }
			set { id = value; }
		}

		public int UserId
		{
			get { return userId; }
			set { userId = value; }
		}

        public string Name
        {
            get { return name; }
            set 
            { 
                name = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Name"));
            }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Title"));
            }
        }

        public string Suffix
        {
            get { return suffix; }
            set
            {
                suffix = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Suffix"));
            }
        }

		public string Company
        {
            get { return company; }
            set
            {
                company = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Company"));
            }
        }

        public string Extra
        {
            get { return extra; }
            set
            {
                extra = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Extra"));
            }
        }

		public string Street
        {
            get { return street; }
            set
            {
                street = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Street"));
            }
        }

        public string Street2
        {
            get { return street2; }
            set
            {
                street2 = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Street2"));
            }
        }

        public string Street3
        {
            get { return street3; }
            set
            {
                street3 = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Street3"));
            }
        }

		public string Zip
        {
            get { return zip; }
            set
            {
                zip = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Zip"));
            }
        }

		public string City
        {
            get { return city; }
            set
            {
                city = value;
                OnPropertyChanged(new PropertyChangedEventArgs("City"));
            }
        }

        public Country Country
        {
            get { return country; }
            set
            {
                country = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Country"));
            }
        }

        /// <summary>
        /// With None, the combined text holds only the name, street lines and zip/city; title,
        /// company and country lines need their flags.
        /// </summary>
        private AddressFormatFlag addressFormat = AddressFormatFlag.None;

        /// <summary>
        /// The cached text is built on first read and reused after that. An empty cache, whether
        /// from ResetAddress or from an empty assignment, makes the next read rebuild it from the
        /// current parts.
        /// </summary>
        public string AddressCombined
        {
            get 
            {
                if (string.IsNullOrEmpty(addressCombined))
                {
                    addressCombined = CreateCombinedAddress();
                }

                return addressCombined; 
            }
            set
            {
                // Assigning null or empty clears every address part first, so the next read of the
                // getter builds from blank parts.
                if (string.IsNullOrEmpty(value))
                {
                    ResetAddress();
                }
                
                addressCombined = value;

                OnPropertyChanged(new PropertyChangedEventArgs("AddressCombined"));
                // ComboBoxAddressFormat is derived from AddressCombined, so bound combo boxes must
                // be told it changed as well.
                OnPropertyChanged(new PropertyChangedEventArgs("ComboBoxAddressFormat"));
            }
        }

        public string AddressCombinedEvaluated
        {
            get { return addressCombinedEvaluated; }
            set { addressCombinedEvaluated = value; }
        }

        /// <summary>
        /// Passes AddressCombined through StringHelper.ReplaceCarriageReturnsAndLineFeeds with ", "
        /// as the replacement, trims the result and cuts it to 35 characters. A 50-character result
        /// keeps characters 0 to 34, and a 20-character result is returned whole. Empty input gives
        /// an empty string.
        /// </summary>
        public string ComboBoxAddressFormat
        {
            get
            {
                string addr = string.Empty;

                if (!string.IsNullOrEmpty(AddressCombined))
                {
                    addr = StringHelper.ReplaceCarriageReturnsAndLineFeeds(AddressCombined, ", ");

                    addr = addr.Trim();

                    int length = (addr.Length > 35) ? 35 : addr.Length;

                    addr = addr.Substring(0, length);
                }

                return addr;
            }
        }

        /// <summary>
        /// Same flattening as ComboBoxAddressFormat but without the 35-character cut, so the full
        /// text can be shown as a tooltip.
        /// </summary>
        public string ComboBoxTooltipAddressFormat
        {
            get
            {
                string addr = string.Empty;

                if (!string.IsNullOrEmpty(AddressCombined))
                {
                    addr = StringHelper.ReplaceCarriageReturnsAndLineFeeds(AddressCombined, ", ");

                    addr = addr.Trim();
                }

                return addr;
            }
        }

		public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }

 
        /// <summary>
        /// The creation time for the address
        /// </summary>
        public long CreatedAt
        {
            get { return createdAt; }
            set { createdAt = value; }
        }	

		#endregion

        #region constructors

        /// <summary>
        /// Depends on User.Instance being available, since UserId is copied from it. CreatedAt
        /// stores DateTime.Now in ticks, i.e. 100-nanosecond units.
        /// </summary>
        public Address()
        {
            ResetAddress();
            UserId = User.Instance.Id;
            CreatedAt = DateTime.Now.Ticks;
            this.Country = new Country( 1, "Deutschland");
        }
        #endregion

        #region public methods


        /// <summary>
		/// Resets the address
		/// </summary>
		public void ResetAddress()
        {
            // Writes the fields directly, so no PropertyChanged events are raised. Id, UserId,
            // Country, CreatedAt and AddressFormat keep their values.
            title = string.Empty;
			name = string.Empty;
			suffix = string.Empty;
			company = string.Empty;
            extra = string.Empty;
			street = string.Empty;
			street2 = string.Empty;
			street3 = string.Empty;
			zip = string.Empty;
			city = string.Empty;
			isDefault = false;
			addressCombined = string.Empty;
		}

        /// <summary>
        /// Updates the combined address
        /// </summary>
        private void UpdateAddressCombined()
        {
            // Without these four parts no usable address can be built, so the cached text is left
            // unchanged and only a warning is logged.
            if (string.IsNullOrEmpty(Name) ||
                string.IsNullOrEmpty(Street) ||
                string.IsNullOrEmpty(Zip) ||
                string.IsNullOrEmpty(City))
            {
                Log.Warn("Updating combined address isn't possible");

                return;
            }

            // Goes through the property setter so that AddressCombined and ComboBoxAddressFormat
            // change notifications fire.
            AddressCombined = CreateCombinedAddress();
        }

        private string CreateCombinedAddress()
        {
			StringBuilder addr = new StringBuilder();

            // Title and name share the first line, joined by one space; when the Title flag is
            // off, only the name is written.
            if (( addressFormat & AddressFormatFlag.Title ) != 0 )
            {
                AppendLineToCombinedAddress(addr, Title, Name);
            }
            else
            {
                AppendLineToCombinedAddress(addr, Name);
            }

            if ((addressFormat & AddressFormatFlag.Company) != 0)
            {
                AppendLineToCombinedAddress(addr, Company);
            }

            // Street and Street2 share one line, while Street3 gets its own line and is skipped
            // when blank.
            AppendLineToCombinedAddress(addr, Street, Street2);
            AppendLineToCombinedAddress(addr, Street3);
            AppendLineToCombinedAddress(addr, Zip, City);

            // The country line needs the Country flag and a non-null Country whose name is neither
            // the unknown-country placeholder nor "Deutschland". A Country named "Österreich" adds
            // a final line, while the default "Deutschland" never does.
            if ((addressFormat & AddressFormatFlag.Country) != 0 && Country != null && !Country.Name.Equals(Country.UNKNOWN_COUNTRY_NAME) && !Country.Name.Equals("Deutschland"))
            {
                AppendLineToCombinedAddress(addr, Country.Name);
            }

			return addr.ToString();
        }


        /// <summary>
        /// Joins the trimmed, non-blank values with single spaces into one line. Zip "12345 " and
        /// City " Berlin" become "12345 Berlin". A line break is added only between non-empty
        /// lines, so blank parts never produce empty lines or a leading or trailing break.
        /// </summary>
        private void AppendLineToCombinedAddress(StringBuilder sb, params string[] values)
        {
            if (sb == null)
            {
                throw new ArgumentNullException();
            }

            StringBuilder lineAfterPreprocessing = new StringBuilder();
            foreach (string s in values)
            {
                // Skips null, empty and whitespace-only values.
                if (!string.IsNullOrEmpty(s) && !string.IsNullOrEmpty(s.Trim()))
                {
                    if (lineAfterPreprocessing.Length > 0)
                    {
                        lineAfterPreprocessing.Append(" ");
                    }

                    lineAfterPreprocessing.Append(s.Trim());
                }
            }

            if (lineAfterPreprocessing.Length > 0)
            {
                if (sb.Length > 0)
                {
                    sb.AppendLine();
                }
                sb.Append(lineAfterPreprocessing.ToString());
            }
        }
		
		protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Checking for null avoids invoking the event when no handler is attached.
            if (PropertyChanged != null)
			{
                PropertyChanged(this, e);
			}
        }

		/// <summary>
		/// Reading AddressCombined here can trigger the lazy build of the cached text.
		/// </summary>
		public override string ToString()
        {
			return AddressCombined;
        }

		#endregion
        
    }
}
