/*
 * Declares web service calls for authenticating the user, fetching galleries, previewing a voucher
 * by id, and checking out a cart, which returns a cart.
 */
namespace EPortoCoreLib.Interfaces
{
    public interface IWebServiceClient
    {
        IShoppingCart CheckoutShoppingCart(IShoppingCart shoppingcart, bool createManifest, int createShippingList);

        void AuthenticateUser();

        string RetrievePreviewVoucher(int pplId);

        void RetrievePrivateGallery();

        void RetrievePublicGallery();
    }
}
