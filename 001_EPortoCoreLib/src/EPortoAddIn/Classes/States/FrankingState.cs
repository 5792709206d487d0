/*
 * Shared base for franking states. It holds the add-in manager as Context and exposes two gate
 * properties that Checkout reads before buying. IsAuthenticated opens the login dialog when the
 * singleton user is not authenticated; otherwise it re-runs the web service authentication and
 * only logs SOAP faults. IsEulaConfirmed opens the EULA dialog only while IsTheSamePrint is false.
 * Both getters have side effects, so each read can open a dialog.
 */
using System;

using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;
using EPortoCoreLib.Enums;

namespace EPortoAddIn.Classes.States
{
    public abstract class FrankingState<T> where T : IAddInManager
    {
        #region properties

        private T context;
        protected T Context
        {
            get { return context; }
            set { context = value; }
        }

        /// <returns>TRUE if the user is authenticated</returns>
        protected bool IsAuthenticated
        {
            get
            {
                Log.Info();

                if (!User.Instance.Authenticated)
                {
                    // LoginCalceled is cleared before the dialog and set again only if the user is
                    // still not authenticated afterwards, so it records whether this login attempt
                    // was abandoned.
                    User.Instance.LoginCalceled = false;
                    Context.DialogManager.ShowLogin();
                    if (!User.Instance.Authenticated)
                    {
                        User.Instance.LoginCalceled = true;
                    }
                }
                else // Revarify Access Data
                {
                    // A SOAP fault here is only logged, and the result below still comes from
                    // User.Instance.Authenticated.
                    try
                    {
                        EPortoComm.WSClient Client = new EPortoComm.WSClient();
                        Client.AuthenticateUser();
                    }
                    catch (EPortoComm.Exceptions.SoapException Exception)
                    {
                        Log.Error(Exception.Message);
                    }
                }

                return User.Instance.Authenticated;
            }
        }

        /// <returns>TRUE if the user has EULAized</returns>
        protected bool IsEulaConfirmed
        {
            get
            {
                Log.Info("EulaComfirmed");
                // IsTheSamePrint is set before the dialog opens, so later reads skip it until the
                // flag is reset. Any EulaValue above zero counts as confirmed, so a value of 1
                // opens the dialog and still passes if the dialog leaves it unchanged.
                if (User.Instance.EulaValue < 2 && !User.Instance.IsTheSamePrint)
                {
                    User.Instance.IsTheSamePrint = true;
                    Context.DialogManager.ShowEula();
                }
                return User.Instance.EulaValue > 0;
            }
        }
        /// <summary>
        /// Set by InsertedState.Print before it calls Checkout, and passed on to the checkout
        /// confirmation dialog.
        /// </summary>
        private bool printAfterCheckout = false;
        public bool PrintAfterCheckout
        {
            get { return printAfterCheckout; }
            set { printAfterCheckout = value; }
        }

        #endregion
    }
}
