/*
 * Base for single-franking states, implementing the IAddInState checkout flow around the context's
 * shopping cart. The constructor stores the context and rebuilds the cart so it holds just
 * Context.Franking. Checkout passes the EULA and authentication gates, checks the wallet against
 * the cart price and asks for confirmation unless the user accepts all payments. It then buys
 * through the web service wrapper, downloads the franking images from the archive link, writes
 * them into the frankings and raises the context's checkout-finished event. Results come back as
 * PrintResult values, and errors reach the user through Notify.
 */
using System;
using System.Collections.Generic;
using System.Net;

using EPortoCoreLib.Classes;
using EPortoCoreLib.Enums;
using EPortoCoreLib.Interfaces;
using evrilix.ListLabel25.Internetmarke;

namespace EPortoAddIn.Classes.States
{
    public abstract class SingleFrankingState<T> : FrankingState<T>, IAddInState where T : IAddInManager
    {
        #region constructors

        /// <summary>
        /// Because the cart is rebuilt here, each switch to a new state resets the cart to the
        /// current franking.
        /// </summary>
        public SingleFrankingState(T addinManager)
        {
            Context = addinManager;
            RefreshShoppingCart();
        }

        #endregion

        #region methods

        /// <summary>
        /// Clears the cart and re-adds Context.Franking if it is set, so the cart holds at most
        /// that one franking. When there is no cart, nothing happens.
        /// </summary>
        protected void RefreshShoppingCart()
        {
            Log.Info();
            Measurement.Start("RefreshShoppingCart");

            if (Context.ShoppingCart != null)
            {
                Context.ShoppingCart.Clear();
                if (Context.Franking != null)
                {
                    Context.ShoppingCart.Add(Context.Franking);
                }
            }

            Measurement.Stop("RefreshShoppingCart");
        }

        #endregion

        #region IAddInState implementation

        public PrintResult Checkout()
        {
            Log.Info();

            if (IsEulaConfirmed) // Eula akzeptiert?
            {
                if (IsAuthenticated) // User am Portal authentifiziert?
                {
                    // Rebuilding the cart here picks up the current franking, which may have
                    // changed since this state was created.
                    RefreshShoppingCart();
                    // An empty cart, with a total amount of 0, skips buying and only shows a
                    // notice.
                    if (Context.ShoppingCart.TotalAmount > 0)
                    {
                        // If the wallet does not cover the total, the wallet and price are shown
                        // and nothing is bought.
                        if (!Context.ShoppingCart.CoversTotalPrice(User.Instance.Wallet))
                        {
                            Context.DialogManager.ShowWalletNotCovered(User.Instance.Wallet, Context.ShoppingCart.TotalPrice);
                            return PrintResult.NotCoversTotalPrice;
                        }

                        // With AcceptAllPayments set, no dialog opens and the answer is taken as
                        // CheckoutPrint. Checkout and CheckoutPrint both go on to buy, and any
                        // other answer returns CheckoutConfirmationCanceled.
                        DialogResponse DialogResult = User.Instance.AcceptAllPayments ? DialogResponse.CheckoutPrint : Context.DialogManager.ShowCheckoutConfirmation(User.Instance.Wallet, Context.ShoppingCart.TotalAmount, Context.ShoppingCart.TotalPrice, this.PrintAfterCheckout);
                        if (DialogResult == DialogResponse.Checkout ||
                            DialogResult == DialogResponse.CheckoutPrint)
                        {
                            try
                            {
                                // Pumps pending window messages so the UI repaints before the
                                // synchronous web call.
                                System.Windows.Forms.Application.DoEvents();
                                // The returned cart replaces the context's cart, so the purchased
                                // flag, archive link, frankings, manifest link and ids read below
                                // all come from the service reply.
                                Context.ShoppingCart = WebServiceWrapper.CheckoutShoppingCart(Context.ShoppingCart, Context.CreateManifest, (int)Context.CreateShippingList);

                                // Checkout
                                string archiveLink = Context.ShoppingCart.ArchiveLink;
                                // Images are downloaded only when the reply marks the cart as
                                // purchased and carries an archive link.
                                if (Context.ShoppingCart.Purchased && !String.IsNullOrEmpty(archiveLink))
                                {
                                    // Download images
                                    Queue<EPortoCoreLib.Data.Picture> queue = NetHelper.GetPicturesFromURL(archiveLink);
                                    int count = 0;
                                    if (queue != null && queue.Count > 0)
                                    {
                                        count = queue.Count;
                                        Log.Debug(String.Format("Received {0} franking images", count));
                                        // Pictures are matched to frankings by order: the n-th
                                        // dequeued picture goes to the n-th franking, which is
                                        // then updated in the document.
                                        foreach (FrankingObject franking in Context.ShoppingCart.Frankings)
                                        {
                                            franking.FrankingImage = new EPortoCoreLib.Data.FrankingImage(queue.Dequeue().ImageBinary) { Status = FrankingImageStatus.Valid };
                                            Context.EPortoManager.Update(franking);
                                        }
                                    }
                                    else
                                    {
                                        Log.Error("Images not available for after checkout");
                                        Notify.ShowErrorMsgAddin(ResourcesProvider.MessageStore.Get("ERROR_FRANKING_IMAGES_COULD_NOT_DOWNLOADED"));
                                        return PrintResult.ErrorFrankingImagesCouldNotDownloaded;
                                    }

                                    // Compares the number of pictures received with the number of
                                    // frankings. For example, 1 franking and 2 pictures gives
                                    // CheckoutFailed, after that one franking has already been
                                    // updated.
                                    if (Context.ShoppingCart.Frankings.Count != count)
                                    {
                                        Log.Error("Checkout failed.");
                                        Notify.ShowErrorMsgAddin(ResourcesProvider.MessageStore.Get("ERROR_CHECKOUT_INTERRUPTED_EXCEPTION"));
                                        return PrintResult.CheckoutFailed;
                                    }

                                    // The event carries only the first franking's image, plus the
                                    // cart's manifest link, track id and voucher id.
                                    CheckoutShoppingCartFinishedEventArgs e = new CheckoutShoppingCartFinishedEventArgs(Context.ShoppingCart.Frankings[0].FrankingImage.Image,
                                                                                                                        Context.ShoppingCart.ManifestLink,
                                                                                                                        Context.ShoppingCart.TrackId,
                                                                                                                        Context.ShoppingCart.VocherId);
                                    Context.OnCheckoutShoppingCartFinished(e);
                                }
                                else
                                {
                                    // Reached when the reply is not marked as purchased or has no
                                    // archive link.
                                    Log.Error("Checkout failed.");
                                    Notify.ShowErrorMsgAddin(ResourcesProvider.MessageStore.Get("ERROR_CHECKOUT_FAILED"));
                                }
                            }
                            catch (EPortoComm.Exceptions.SoapException SoapException)
                            {
                                // A SOAP fault shows its own message to the user.
                                Log.Error(SoapException.Message);
                                Notify.ShowErrorMsgAddin(SoapException.Message);
                            }
                            catch (WebException WebException)
                            {
                                Log.Error(WebException.Message);
                                // A web error, such as a failed image download, shows the
                                // images-not-downloaded message.
                                Notify.ShowErrorMsgAddin(ResourcesProvider.MessageStore.Get("ERROR_FRANKING_IMAGES_COULD_NOT_DOWNLOADED"));
                            }
                        }
                        else
                        {
                            return PrintResult.CheckoutConfirmationCanceled;
                        }
                    }
                    else
                    {
                        Notify.ShowErrorMsgAddin("NOTF_NO_EPORTO_EMBEDDED");
                    }
                }
                else
                {
                    // Authentication failed or the login was abandoned.
                    return PrintResult.LoginCanceled;
                }

                // Return
                return PrintResult.Printed;
            }
            else
            {
                // The EULA is not accepted, so nothing is checked or bought.
                return PrintResult.NotEulaConfirmed;
            }
        }

        public void Edit()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Overridden by DefaultState.
        /// </summary>
        public virtual void Insert()
        {
            throw new NotImplementedException();
        }

        public void InsertEx(object doc, object recipientRangeObj, object senderRangeObj, bool fPrint)
        {
            throw new NotImplementedException();
        }

        public bool OnGetEnabled(string ribbonId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Overridden by InsertedState.
        /// </summary>
        public virtual PrintResult Print()
        {
            throw new NotImplementedException();
        }

        public void StateDown()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Overridden by DefaultState to switch to InsertedState.
        /// </summary>
        public virtual void StateUp()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
