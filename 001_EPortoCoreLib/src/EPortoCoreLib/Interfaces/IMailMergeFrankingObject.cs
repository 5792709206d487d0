/*
 * Contract for the franking data of a mail merge. It holds a collection of frankings reachable by
 * GUID, a shared font and address format, and the origin of the data source. PurchasedFrankings
 * can only be read, while FrankingObjects can also be replaced.
 */
using EPortoCoreLib.Data;
using EPortoCoreLib.Enums;
using System.Collections.ObjectModel;
using System;
using System.Windows;

namespace EPortoCoreLib.Interfaces
{
    public interface IMailMergeFrankingObject : System.ICloneable
    {
        #region methods

        /// <summary>Returns the franking object by guid.</summary>
        /// <param name="guid">Input value</param>
        /// <returns>Matching franking object</returns>
        IFrankingObject GetFrankingByGuid(string guid);

        void SetFrankingByGuid(IFrankingObject franking, string guid);

        /// <summary>
        /// Passes one AddressFormatFlag value on to the frankings in the collection.
        /// </summary>
        void AssignAddressFormatToFrankings(AddressFormatFlag addressFormat);

        #endregion

        #region properties

        double FontSize { get; set; }
        string FontName { get; set; }

        bool Invalid { get; set; }
        AddressFormatFlag AddressFormat { get; set; }

        ObservableCollection<IFrankingObject> FrankingObjects { get; set; }

        ObservableCollection<IFrankingObject> PurchasedFrankings { get; }

        MailMergeDataSourceOrigin DataSourceOrigin { get; set; }

        #endregion
    }
}
