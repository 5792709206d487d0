/*
 * Creates the dialogs, passing in what each one displays. The checkout confirmation takes the
 * wallet, franking count, price and before-print flag. The wallet-not-covered dialog takes the
 * wallet and price, and the EULA dialog takes its text.
 */
namespace EPortoGui.Interfaces
{
    public interface IPresentationFactory
    {
        ILoginDialog CreateLogin();

        IEPostagePropertyDialog CreateEPostageProperty();

        IBeforePrintDialog CreateBeforePrint();

        IEPostageSenderDialog CreateEPostageSender();

        ICheckoutConfirmationDialog CreateCheckoutConfirmation(int wallet, int frankingCount, int price, bool beforePrint);

        IWalletNotCoveredDialog CreateWalletNotCovered(int wallet, int price);

        IEulaConfirmationDialog CreateEulaConfirmation(string eulaText);
    }
}
