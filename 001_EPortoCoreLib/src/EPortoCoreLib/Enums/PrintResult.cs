/*
 * Results returned by the states' Print and Checkout. CheckoutPrint means printing goes ahead
 * without buying first.
 */
namespace EPortoCoreLib.Enums
{
    public enum PrintResult
    {
        LoginCanceled,
        CheckoutConfirmationCanceled,
        NotCoversTotalPrice,
        ErrorFrankingImagesCouldNotDownloaded,
        CheckoutFailed,
        Printed,
        CheckoutPrint,
        NotEulaConfirmed,
        ShippingListConfirmationCanceled
    }
}
