/*
 * Immutable event data for a completed shopping-cart checkout: the franking image, manifest link,
 * track ID and voucher ID, plus, when re-raised, whether the report was being designed and which
 * export format was active. Setters are private, so values are fixed once a constructor has run.
 */
using System;
using System.Drawing;

namespace evrilix.ListLabel25.Internetmarke
{
    public class CheckoutShoppingCartFinishedEventArgs : EventArgs
    {
        #region Constructors

        public CheckoutShoppingCartFinishedEventArgs(Image frankingImage, string manifestLink, string trackID, string voucherID)
        {
            this.addFrankingData(frankingImage, manifestLink, trackID, voucherID);
        }
        /// <summary>
        /// Copies the four franking values from an existing instance and adds the context known
        /// only to the re-raising object: the design flag and the export format.
        /// </summary>
        public CheckoutShoppingCartFinishedEventArgs(CheckoutShoppingCartFinishedEventArgs e, bool isDesigning, string exportFormat)
        {
            this.addFrankingData(e.FrankingImage, e.ManifestLink, e.TrackID, e.VoucherID);
            IsDesigning = isDesigning;
            ExportFormat = exportFormat;
        }

        void addFrankingData(Image frankingImage, string manifestLink, string trackID, string voucherID)
        {
            this.FrankingImage = frankingImage;
            this.ManifestLink = manifestLink;
            this.TrackID = trackID;
            this.VoucherID = voucherID;
        }

        #endregion Constructors

        #region Properties

        public Image FrankingImage { get; private set; }
        public string ManifestLink { get; private set; }
        public string TrackID { get; private set; }
        public string VoucherID { get; private set; }
        public bool IsDesigning { get; private set; }
        public string ExportFormat { get; private set; }

        #endregion Properties
    }
}
