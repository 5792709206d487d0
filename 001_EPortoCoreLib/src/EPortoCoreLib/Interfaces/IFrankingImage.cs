/*
 * Contract for a franking's image, with a change flag, a Base64 form and a status. Checkout sets
 * the status to Valid.
 */
using System.Drawing;
using EPortoCoreLib.Enums;

namespace EPortoCoreLib.Interfaces
{
    public interface IFrankingImage
    {
        #region properties

        bool HasChanged { get; set; }
        Image Image { get; }
        string ImageBase64 { get; set; } // Used for plugin webservice
        FrankingImageStatus Status { get; set; }
        
        #endregion
    }
}
