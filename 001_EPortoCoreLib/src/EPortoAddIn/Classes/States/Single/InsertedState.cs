/*
 * State after a franking is embedded, where Print decides between printing directly and buying
 * first.
 */
using System;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;
using EPortoCoreLib.Enums;

namespace EPortoAddIn.Classes.States.Single
{
    public class InsertedState : SingleFrankingState<IAddInManager>
    {
        #region constructors

        public InsertedState(IAddInManager addinManager)
            : base(addinManager)
        {
            Log.Info("Single.InsertedState created");
        }

        #endregion

        #region IAddInState implementation

        public override PrintResult Print()
        {
            Log.Info();

            // The before-print answer is asked for once and cached on the user singleton, and
            // later prints reuse it while it stays set.
            if (User.Instance.PrintDialogResponse == null)
            {
                User.Instance.PrintDialogResponse = Context.DialogManager.ShowBeforePrint();
            }

            // CheckoutPrint returns at once without buying and None maps to LoginCanceled. Any
            // other answer, such as Checkout, runs Checkout with PrintAfterCheckout set.
            if (User.Instance.PrintDialogResponse == DialogResponse.CheckoutPrint)
            {
                return PrintResult.CheckoutPrint;
            }
            else if (User.Instance.PrintDialogResponse == DialogResponse.None)
            {
                return PrintResult.LoginCanceled;
            }
            else
            {
                PrintAfterCheckout = true;
                return Checkout();
            }
        }

        #endregion
    }
}
