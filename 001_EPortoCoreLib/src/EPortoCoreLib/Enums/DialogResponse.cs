/*
 * Answers from dialogs. Both Checkout and CheckoutPrint let Checkout go on to buy.
 */
namespace EPortoCoreLib.Enums
{
    public enum DialogResponse
    {
        None,
        Ok,
        Cancel,
        Checkout,
        CheckoutPrint,
        Print
    }
}
