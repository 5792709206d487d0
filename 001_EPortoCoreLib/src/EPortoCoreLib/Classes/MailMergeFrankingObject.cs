/*
 * Holds the franking objects of one mail merge together with shared settings: font, address format
 * and data source origin. Font and address-format changes are pushed down to every franking in the
 * collection. FrankingObjects is created on first access, and assigning a non-empty collection
 * clears the invalid flag; Invalid still reports true for an empty collection whatever the flag
 * says. Lookup and replacement match on each franking's GUID. Cloning copies the settings and
 * clones each franking.
 */
namespace EPortoCoreLib.Classes
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using EPortoCoreLib.Enums;
    using EPortoCoreLib.Interfaces;

    [Serializable]
    public class MailMergeFrankingObject : IMailMergeFrankingObject, ICloneable
    {
        private bool frankingsInvalid = true;
        private AddressFormatFlag addressFormat = AddressFormatFlag.None;

        /// <summary>
        /// Created lazily by the FrankingObjects getter, so that getter never returns null.
        /// </summary>
        private ObservableCollection<IFrankingObject> frankingObjects;
        private double fontSize;
        private string fontName;

        private MailMergeDataSourceOrigin dataSourceOrigin;
        public MailMergeDataSourceOrigin DataSourceOrigin
        {
            get
            {
                return this.dataSourceOrigin;
            }
            set
            {
                this.dataSourceOrigin = value;
            }
        }

        public double FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                // Every item must be a FrankingObject, because the cast throws
                // InvalidCastException for any other IFrankingObject. The value is stored before
                // the loop, so a failed cast leaves earlier items updated and later ones
                // unchanged.
                fontSize = value;
                Log.Debug("Setting FontSize: " + value.ToString());
                foreach (IFrankingObject franking in this.FrankingObjects)
                {
                    ((FrankingObject)franking).FontSize = value;
                }
            }
        }

        public string FontName
        {
            get
            {
                return fontName;
            }
            set
            {
                fontName = value;
                Log.Debug("Setting FontName: " + value);
                foreach (IFrankingObject franking in this.FrankingObjects)
                {
                    ((FrankingObject)franking).FontName = value;
                }
            }
        }

        public bool Invalid
        {
            get
            {
                // An empty collection counts as invalid even after the flag was cleared, so zero
                // frankings always give true.
                return frankingsInvalid || this.FrankingObjects.Count == 0;
            }
            set
            {
                frankingsInvalid = value;
            }
        }

        public AddressFormatFlag AddressFormat
        {
            get
            {
                return this.addressFormat;
            }
            set
            {
                this.addressFormat = value;
                Log.Debug("Setting addressformat: " + ((int)addressFormat).ToString());
                AssignAddressFormatToFrankings(addressFormat);
            }
        }

        public ObservableCollection<IFrankingObject> FrankingObjects
        {
            get
            {
                if (frankingObjects == null)
                {
                    frankingObjects = new ObservableCollection<IFrankingObject>();
                }
                return frankingObjects;
            }
            set
            {
                // The value must be non-null because Count is read right away. An empty collection
                // leaves the flag as it was.
                frankingObjects = value;
                if (frankingObjects.Count > 0)
                {
                    this.Invalid = false;
                }
            }
        }

        public ObservableCollection<IFrankingObject> PurchasedFrankings
        {
            get
            {
                // Builds a new collection on every read. Adding or removing items in the result
                // does not change FrankingObjects, although the items are the same objects.
                ObservableCollection<IFrankingObject> result = new ObservableCollection<IFrankingObject>();
                IEnumerable<IFrankingObject> downloadedFrankings = FrankingObjects.Where(franking => franking.IsPurchased);
                if (downloadedFrankings.Count() > 0)
                {
                    foreach (IFrankingObject franking in downloadedFrankings)
                    {
                        result.Add(franking);
                    }
                }
                return result;
            }
        }

        public MailMergeFrankingObject()
        {
        }

        public void AssignAddressFormatToFrankings(AddressFormatFlag addressFormat)
        {
            // The foreach casts each item to FrankingObject, so the same precondition as the font
            // setters applies. Frankings without a recipient are skipped and a debug line is
            // logged.
            foreach (FrankingObject franking in this.FrankingObjects)
            {
                if (franking.Recipient != null)
                {
                    franking.Recipient.AddressFormat = addressFormat;
                }
                else
                {
                    Log.Debug("Couldn't set addressformat: Recipient is null");
                }
            }
        }

        public IFrankingObject GetFrankingByGuid(string guid)
        {
            IFrankingObject result = null;
            // Returns null both when no franking has the GUID and when more than one does. The
            // comparison uses string.Equals, which is ordinal and case-sensitive.
            IEnumerable<IFrankingObject> frankings = FrankingObjects.Where(franking => franking.GUID.Equals(guid));
            if (frankings.Count() == 1)
            {
                result = frankings.First();
            }
            return result;
        }

        public void SetFrankingByGuid(IFrankingObject franking, string guid)
        {
            if (franking == null)
            {
                throw new ArgumentNullException("frankingObject is null");
            }

            int replaceIndex = -1;
            // Matches on the GUID of the franking passed in and replaces the first matching item
            // in place, so the collection raises a replace notification rather than a remove and
            // an add. When nothing matches, only a warning is logged.
            for (int i = 0; i < FrankingObjects.Count; i++)
            {
                if (FrankingObjects[i].GUID.Equals(franking.GUID))
                {
                    replaceIndex = i;
                    break;
                }
            }

            if (replaceIndex >= 0 && replaceIndex < FrankingObjects.Count)
            {
                FrankingObjects[replaceIndex] = franking;
            }
            else
            {
                Log.Warn("Franking could not be exchanged; Index out of bound");
            }
        }

        #region ICloneable Members

        object ICloneable.Clone()
        { 
            MailMergeFrankingObject clone = new MailMergeFrankingObject();
            // AddressFormat, FontName and FontSize are set while the clone's collection is still
            // empty, so their setters push nothing down. The cloned frankings keep whatever values
            // their own Clone copied.
            clone.AddressFormat = this.AddressFormat;
            clone.DataSourceOrigin = this.DataSourceOrigin;
            clone.FontName = this.FontName;
            clone.FontSize = this.FontSize;
            clone.Invalid = this.Invalid;

            ObservableCollection<IFrankingObject> cloneFrankings = new ObservableCollection<IFrankingObject>();
            foreach (IFrankingObject franking in this.FrankingObjects)
            {
                cloneFrankings.Add((IFrankingObject)franking.Clone());
            }

            clone.FrankingObjects = cloneFrankings;
            // Set again because the FrankingObjects setter clears the flag for a non-empty
            // collection; this restores the source's value. Invalid is read through the getter, so
            // a source with no frankings yields a clone flagged invalid.
            clone.Invalid = this.Invalid;
            return clone;
        }
        #endregion
    }
}
