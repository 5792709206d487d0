using EPortoCoreLib.Data;

namespace EPortoCoreLib.Interfaces
{
    /// <summary>
    /// One stamp with its addresses, product and image; GUID ties it to the document image.
    /// </summary>
    public interface IFrankingObject : System.ICloneable
    {
        #region properties

        string GUID { get; set; }
        bool IsPurchased { get; set; }
        bool IsEmbedded { get; set; }
        /// <summary>
        /// The name contains a non-ASCII í and must be spelled exactly that way.
        /// </summary>
        bool RecipientValíd { get; set; } // YES, it is not valid, because dpag could not check our string correctly
        bool SenderValid { get; set; } // YES, it is not valid, because dpag could not check our string correctly
        int Id { get; set; } // only required for MySql synchronisation
        bool Active { get; set; }
        Address Recipient { get; set; }
        Product Product { get; set; }
        IFrankingImage FrankingImage { get; set; }
        Address Sender { get; set; }
        double FontSize { get; set; }
        string FontName { get; set; }

        string Name { get; }

        #endregion
    }
}
