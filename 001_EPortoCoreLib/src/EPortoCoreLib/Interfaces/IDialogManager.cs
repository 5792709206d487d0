/*
 * Dialogs the states open to ask the user. ShowCheckoutConfirmation takes the wallet, franking
 * count and price as ints, and its answer decides whether Checkout buys. ShowLogin and ShowEula
 * return nothing, so callers read the user singleton afterwards.
 */
using evrilix.ListLabel19;
using evrilix.ListLabel25.Internetmarke;
using EPortoCoreLib.Enums;
using EPortoCoreLib.Data;

namespace EPortoCoreLib.Interfaces
{
    public interface IDialogManager
    {
        #region methods

        DialogResponse ShowEPostageProperty(IFrankingObject franking, ListLabel listLabelParent);

        DialogResponse ShowEPostageProperty(IFrankingObject franking, ListLabel listLabelParent, bool insertFranking);

        DialogResponse ShowCheckoutConfirmation(int wallet, int frankingCount, int price, bool beforePrint);

        DialogResponse ShowBeforePrint();

        Address ShowEPostageSender();

        void ShowLogin();

        void ShowWalletNotCovered(int wallet, int price);

        void ShowEula();
        
        #endregion
    }
}
