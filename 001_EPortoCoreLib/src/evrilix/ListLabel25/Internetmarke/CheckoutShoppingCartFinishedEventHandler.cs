/*
 * Handler signature for an event whose arguments describe a finished cart checkout.
 */
namespace evrilix.ListLabel25.Internetmarke
{
    public delegate void CheckoutShoppingCartFinishedEventHandler(object sender, CheckoutShoppingCartFinishedEventArgs e);
}
