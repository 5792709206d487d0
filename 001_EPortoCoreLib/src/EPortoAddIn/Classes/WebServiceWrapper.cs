/*
 * Wraps EPortoComm web service calls behind static methods and keeps a process-wide dictionary of
 * downloaded preview images keyed by pplId. GetPreviewImage asks the service for an image URL,
 * downloads the image once and serves later requests for the same pplId from the cache; checkout
 * passes straight through to a new WSClient.
 */
using evrilix.ListLabel25.Internetmarke;
using EPortoComm.Exceptions;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Data;
using EPortoCoreLib.Interfaces;
using System.Collections.Generic;
namespace EPortoAddIn.Classes
{
    public class WebServiceWrapper
    {
        /// <summary>
        /// Shared by all callers for the life of the process and created on first read of
        /// PreviewImageCache.
        /// </summary>
        static Dictionary<int, IFrankingImage> previewImageCache;

        /// <summary>
        /// Dictionary with image objects for all already downloaded preview images.
        /// key: ppl_id / value: image object
        /// </summary>
        public static Dictionary<int, IFrankingImage> PreviewImageCache
        {
            get
            {
                if (previewImageCache == null)
                {
                    previewImageCache = new Dictionary<int, IFrankingImage>();
                }
                return previewImageCache;
            }
            set { previewImageCache = value; }
        }

        public static IFrankingImage GetPreviewImage(int pplId)
        {
            Log.Info();
            Measurement.Start("GetPreviewImage");

            FrankingImage frankingImage = new FrankingImage();

            try
            {
                // Only a cache miss contacts the service; an empty URL returns null at once, and a
                // failed download is not cached, so the next call with that pplId tries again.
                if (!PreviewImageCache.ContainsKey(pplId))
                {
                    EPortoComm.WSClient wsClient = new EPortoComm.WSClient();
                    string imageUrl = wsClient.RetrievePreviewVoucher(pplId);

                    if (string.IsNullOrEmpty(imageUrl))
                    {
                        return null;
                    }

                    frankingImage.Image = NetHelper.GetImageFromURL(imageUrl);

                    // cache up the preview image so that it's not downloaded every time the user calls it
                    if (frankingImage.Image != null)
                    {
                        PreviewImageCache.Add(pplId, frankingImage);
                    }
                }
            }
            catch (SoapException se)
            {
                Log.Error(se);
                // Logged and rethrown so that callers such as AddInManager decide how to report
                // the service fault.
                throw se;
            }

            // Example: if pplId 5 is already cached, the stored object comes back with no web
            // call; if its download returned null, the key is still absent and null is returned.
            if (PreviewImageCache.ContainsKey(pplId))
            {
                Measurement.Stop("GetPreviewImage");
                return PreviewImageCache[pplId];
            }
            else
            {
                Log.Error("Preview image couldn't be downloaded");
                Measurement.Stop("GetPreviewImage");
                return null;
            }
        }

        /// <summary>
        /// No caching or error handling here; each call creates its own WSClient and returns its
        /// result unchanged.
        /// </summary>
        public static IShoppingCart CheckoutShoppingCart(IShoppingCart shoppingCart, bool createManifest, int createShippingList)
        {
            Log.Info("WebServiceWrapper.CheckoutShoppingCart");
            EPortoComm.WSClient WSClient = new EPortoComm.WSClient();

            return WSClient.CheckoutShoppingCart(shoppingCart, createManifest, createShippingList );
        }
    }
}
