/*
 * Drives the add-in's dialogs through a presentation factory. Each Show method usually resets the
 * stored responses, builds a dialog, attaches this class's click handlers and shows it, then
 * returns the response field those handlers set. The four DialogResponse fields and SenderAddress
 * are shared state: handlers write them and the Show methods read them after Show returns, so a
 * result is seen only if a handler ran by then, and a dialog closed without a click leaves None.
 * Handlers push user choices into the add-in manager (franking, mail-merge franking,
 * authentication), so that manager must be set before those paths run.
 */
using System.Windows.Forms;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Data;
using EPortoCoreLib.Enums;
using EPortoCoreLib.Events;
using EPortoCoreLib.Exceptions;
using EPortoCoreLib.Interfaces;
using EPortoGui.Interfaces;
using evrilix.ListLabel19;

namespace EPortoGui.Classes
{
	public class DialogManager : IDialogManager
	{
		#region Members
		/// <summary>
		/// Instance of the AddInManager
		/// </summary>
		private IAddInManager addinManager;
		private IPresentationFactory presentationFactory;
		private IFrankingObject frankingObject;
		/// <summary>
		/// Handoff slot for sender edits. ePostageSenderDialog_ApplyChangesClick writes the address
		/// entered in a sender dialog here, and the AddSenderAddress handlers copy it into their
		/// franking and set it back to null.
		/// </summary>
		private Address senderAddress;
		private bool insertFranking = true;

		/// <summary>
		/// Reset sets each response to None, and only the matching click handlers set anything
		/// else.
		/// </summary>
		private DialogResponse checkoutConfirmationResponse;
		private DialogResponse beforePrintResponse;
		private DialogResponse ePostageResponse;
		private DialogResponse ePostageMailMergeResponse;

		#endregion

		#region Properties

		public DialogResponse EPostageResponse
		{
			get { return this.ePostageResponse; }
			set { this.ePostageResponse = value; }
		}
		public DialogResponse EPostageMailMergeResponse
		{
			get { return ePostageMailMergeResponse; }
			set { ePostageMailMergeResponse = value; }
		}


		public DialogResponse CheckoutConfirmationResponse
		{
			get { return this.checkoutConfirmationResponse; }
			set { this.checkoutConfirmationResponse = value; }
		}

		public DialogResponse BeforePrintResponse
		{
			get { return this.beforePrintResponse; }
			set { this.beforePrintResponse = value; }
		}

		/// <summary>
		/// Gets or sets the Add-in-Manager
		/// </summary>
		public IAddInManager AddinManager
		{
			get { return this.addinManager; }
			set { this.addinManager = value; }
		}

		/// <summary>
		/// Gets or sets the presentation factory
		/// </summary>
		public IPresentationFactory PresentationFactory
		{
			get { return this.presentationFactory; }
			private set { this.presentationFactory = value; }
		}

		private IFrankingObject FrankingObject
		{
			get { return this.frankingObject; }
			set { this.frankingObject = value; }
		}

		public Address SenderAddress
		{
			get { return this.senderAddress; }
			set { this.senderAddress = value; }
		}

		private bool InsertFranking
		{
			get { return this.insertFranking; }
			set { this.insertFranking = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// With this constructor AddinManager stays null until its property is set, and every path
		/// that uses it needs that done first.
		/// </summary>
		public DialogManager(IPresentationFactory presentationFactory)
		{
			this.PresentationFactory = presentationFactory;
		}
		public DialogManager(IPresentationFactory presentationFactory, IAddInManager addinManager)
		{
			this.PresentationFactory = presentationFactory;
			this.AddinManager = addinManager;
		}
		#endregion

		/// <summary>
		/// Clears all four responses so that a Show method reports only clicks on the dialog it
		/// opens itself.
		/// </summary>
		private void Reset()
		{
			this.CheckoutConfirmationResponse = DialogResponse.None;
			this.BeforePrintResponse = DialogResponse.None;
			this.EPostageMailMergeResponse = DialogResponse.None;
			this.EPostageResponse = DialogResponse.None;
		}

		#region IDialogManager - Implementation

		#region ePostageProperty

		/// <summary>
		/// Shows the user the ePostage-Property-Dialog
		/// </summary>
		/// <param name="franking">the ePostage object</param>
		/// <param name="listLabelParent">the list label instance</param>
		public DialogResponse ShowEPostageProperty(IFrankingObject franking, ListLabel listLabelParent)
		{
			Log.Info("DialogManager.ShowEPostageProperty");

			//reset all dialog results
			this.Reset();

			IEPostagePropertyDialog dialog = this.PresentationFactory.CreateEPostageProperty();
			// Without a franking, a new one is requested from the add-in manager, so the dialog
			// has an object to edit.
			if (franking == null)
			{
				dialog.FrankingObject = this.AddinManager.CreateFrankingObject();
			}
			else
			{
				dialog.FrankingObject = franking;
			}
			dialog.ListLabelParent = listLabelParent;
			dialog.ApplyChangesClick += this.ePostagePropertyDialog_ApplyChangesClick;
			dialog.AddSenderAddress += this.ePostagePropertyDialog_AddSenderAddress;
			dialog.Show();
			// This is Ok only if ePostagePropertyDialog_ApplyChangesClick ran before Show
			// returned; otherwise it is None from Reset.
			return EPostageResponse;
		}

		private void ePostagePropertyDialog_AddSenderAddress(object sender, System.EventArgs e)
		{
			Log.Info("DialogManager.ePostagePropertyDialog_AddSenderAddress");

			IEPostagePropertyDialog ePostagePropertyDialog = (IEPostagePropertyDialog)sender;
			IEPostageSenderDialog dialog = this.PresentationFactory.CreateEPostageSender();
			dialog.ApplyChangesClick += this.ePostageSenderDialog_ApplyChangesClick;
			// The sender dialog starts from the franking's current sender, and its apply handler
			// stores the edited address in SenderAddress.
			dialog.SenderAddress = ePostagePropertyDialog.FrankingObject.Sender;
			dialog.Show();

			// Null means the sender dialog closed without applying a non-null address, so the
			// franking keeps its sender. Clearing the slot afterwards keeps the address from being
			// applied a second time.
			if (this.SenderAddress != null)
			{
				ePostagePropertyDialog.FrankingObject.Sender = this.SenderAddress;
				this.SenderAddress = null;
			}
		}

		/// <summary>
		/// Shows the user the ePostage-Property-Dialog
		/// </summary>
		/// <param name="franking">the ePostage object</param>
		/// <param name="listLabelParent">the list label instance</param>
		/// <param name="insertFranking">insert franking on apply changes click</param>
		public DialogResponse ShowEPostageProperty(IFrankingObject franking, ListLabel listLabelParent, bool insertFranking)
		{
			// Stores the flag, then runs the normal flow, which resets the responses as usual.
			this.InsertFranking = insertFranking;
			return this.ShowEPostageProperty(franking, listLabelParent);
		}

		private void ePostagePropertyDialog_ApplyChangesClick(object sender, System.EventArgs args)
		{
			Log.Info("DialogManager.ePostagePropertyDialog_ApplyChangesClick");

			IEPostagePropertyDialog ePostagePropertyDialog = (IEPostagePropertyDialog)sender;
			IFrankingObject franking = ePostagePropertyDialog.FrankingObject;
			// Ok is set before any checks, so the response is Ok even when the dialog holds no
			// franking or the preview request fails.
			this.EPostageResponse = DialogResponse.Ok;
			if (franking != null)
			{
				bool isPurchased = false;
				// Purchase state is read from the add-in manager's current franking, not from the
				// one being applied. A preview is fetched only when that franking is absent or not
				// yet purchased.
				if (this.AddinManager.Franking != null && this.AddinManager.Franking.IsPurchased)
				{
					isPurchased = true;
				}
				if (!isPurchased)
				{
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						// The image is looked up by the product's PplId, and a null result leaves
						// the existing FrankingImage in place.
						IFrankingImage frankingImage = this.AddinManager.GetPreviewImage(franking.Product.PplId);

						if (frankingImage != null)
						{
							franking.FrankingImage = frankingImage;
						}
					}
					catch (EPortoComm.Exceptions.SoapException ex)
					{
						// A SOAP failure is shown to the user, and the franking is still stored
						// below without a new preview.
						Notify.ShowErrorMsgAddin(ex.Message);
					}
					Cursor.Current = null;
				}
				// Replaces the add-in manager's franking with the dialog's object whether or not a
				// preview was fetched.
				this.AddinManager.Franking = franking;
			}

			ePostagePropertyDialog.Close();
		}

		private void ePostageMailMergePropertyDialog_AddSenderAddress(object sender, System.EventArgs e)
		{
			Log.Info("DialogManager.ePostageMailMergePropertyDialog_AddSenderAddress");

			IEPostageMailMergePropertyDialog ePostageMailMergePropertyDialog = (IEPostageMailMergePropertyDialog)sender;
			IEPostageSenderDialog dialog = this.PresentationFactory.CreateEPostageSender();
			dialog.ApplyChangesClick += this.ePostageSenderDialog_ApplyChangesClick;
			// Same handoff as for the single-franking dialog, but the applied address goes to the
			// mail-merge dialog's Sender and SenderAddress is cleared afterwards.
			dialog.SenderAddress = ePostageMailMergePropertyDialog.Sender;
			dialog.Show();

			if (this.SenderAddress != null)
			{
				ePostageMailMergePropertyDialog.Sender = this.SenderAddress;
				this.SenderAddress = null;
			}

		}
		private void ePostageMailMergePropertyDialog_EditFrankingClick(object sender, System.EventArgs e)
		{
			Log.Info("DialogManager.ePostageMailMergePropertyDialog_EditFrankingClick");
			// Only EventArgs<IFrankingObject> carries the franking to edit; other argument types
			// are ignored.
			EventArgs<IFrankingObject> args = e as EventArgs<IFrankingObject>;
			if (args != null)
			{
				this.AddinManager.Franking = args.Item;
				// Opens the single-franking dialog with no list label parent and the flag false.
				// ShowEPostageProperty calls Reset, which also clears EPostageMailMergeResponse.
				this.ShowEPostageProperty(args.Item, null, false);
			}
		}

		private void ePostageMailMergePropertyDialog_FieldMappingClick(object sender, System.EventArgs e)
		{
			Log.Info("DialogManager.ePostageMailMergePropertyDialog_FieldMappingClick");

			// the addin manager calls this dialog
			this.AddinManager.OpenMailMergeFieldMappingDialog();

			// After the mapping dialog, the mail-merge dialog is loaded with the MailMergeFranking
			// the manager now holds. The cast throws if that object is not an
			// IMailMergeFrankingObject.
			IEPostageMailMergePropertyDialog dialog = (IEPostageMailMergePropertyDialog)sender;
			if (dialog != null)
			{
				// update the fields of the mail merge dialog 
				dialog.MailMergeFrankingObject = (IMailMergeFrankingObject)this.AddinManager.MailMergeFranking;
			}
		}

		private void ePostageMailMergePropertyDialog_ApplyChangesClick(object sender, System.EventArgs e)
		{
			Log.Info("DialogManager.ePostageMailMergePropertyDialog_ApplyChangesClick");

			IEPostageMailMergePropertyDialog dialog = (IEPostageMailMergePropertyDialog)sender;

			if (dialog.MailMergeFrankingObject != null)
			{
				foreach (IFrankingObject frankingObject in dialog.MailMergeFrankingObject.FrankingObjects)
				{
					// Here purchase state is checked per franking object. Each unpurchased one
					// gets a preview by its product's PplId, and a null image leaves the old one.
					if (!frankingObject.IsPurchased)
					{
						Cursor.Current = Cursors.WaitCursor;
						IFrankingImage frankingImage = this.AddinManager.GetPreviewImage(frankingObject.Product.PplId);

						if (frankingImage != null)
						{
							frankingObject.FrankingImage = frankingImage;
						}
						Cursor.Current = null;
					}
				}
			}
			// Stored even when the dialog's object is null; the response then becomes Ok and the
			// dialog closes.
			this.AddinManager.MailMergeFranking = dialog.MailMergeFrankingObject;
			this.EPostageMailMergeResponse = DialogResponse.Ok;
			dialog.Close();
		}

		#endregion

		#region Checkout-Confirmation

		public DialogResponse ShowCheckoutConfirmation(int wallet, int frankingCount, int price, bool beforePrint)
		{
			Log.Info("DialogManager.ShowCheckoutConfirmation");

			//reset all dialog results
			this.Reset();

			// With zero frankings no dialog is built and a message box is shown instead, so the
			// response stays None.
			if (frankingCount == 0)
			{
				System.Windows.MessageBox.Show("Sie haben noch keine Frankierung ausgewählt");
			}
			else
			{
				ICheckoutConfirmationDialog dialog = this.PresentationFactory.CreateCheckoutConfirmation(wallet, frankingCount, price, beforePrint);
				dialog.PaymentClick += this.checkoutConfirmationDialog_PaymentClick;
				dialog.PaymentPrintClick += this.checkoutConfirmationDialog_PaymentPrintClick;
				dialog.Show();
			}
			// Processes pending window messages before the response is read.
			Application.DoEvents();
			// Checkout, CheckoutPrint, or None when no button handler ran.
			return CheckoutConfirmationResponse;
		}

		/// <summary>
		/// The pay-and-print button maps to CheckoutPrint.
		/// </summary>
		private void checkoutConfirmationDialog_PaymentPrintClick(object sender, System.EventArgs e)
		{
			Log.Info("DialogManager.checkoutConfirmationDialog_PaymentPrintClick");

			ICheckoutConfirmationDialog dialog = (ICheckoutConfirmationDialog)sender;
			this.CheckoutConfirmationResponse = DialogResponse.CheckoutPrint;
			dialog.Close();
		}

		/// <summary>
		/// The pay-only button maps to Checkout.
		/// </summary>
		private void checkoutConfirmationDialog_PaymentClick(object sender, System.EventArgs e)
		{
			Log.Info("DialogManager.checkoutConfirmationDialog_PaymentClick");

			ICheckoutConfirmationDialog dialog = (ICheckoutConfirmationDialog)sender;
			this.CheckoutConfirmationResponse = DialogResponse.Checkout;
			dialog.Close();
		}

		#endregion

		/// <summary>
		/// Shows the user the print dialog
		/// </summary>
		/// <returns>Print if user selected the payment print button</returns>
		public DialogResponse ShowBeforePrint()
		{
			Log.Info("DialogManager.ShowBeforePrint");

			//reset all dialog results
			this.Reset();

			IBeforePrintDialog dialog = this.PresentationFactory.CreateBeforePrint();
			dialog.TestPrintClick += this.beforePrintDialog_TestPrintClick;
			dialog.PaymentPrintClick += this.beforePrintDialog_PaymentPrintClick;
			dialog.Show();
			// Print from the payment-print button, CheckoutPrint from the test-print button, None
			// when neither ran.
			return this.BeforePrintResponse;
		}

		private void beforePrintDialog_PaymentPrintClick(object sender, System.EventArgs e)
		{
			Log.Info("DialogManager.beforePrintDialog_PaymentPrintClick");

			IBeforePrintDialog dialog = (IBeforePrintDialog)sender;
			this.BeforePrintResponse = DialogResponse.Print;
			dialog.Close();
		}

		private void beforePrintDialog_TestPrintClick(object sender, System.EventArgs e)
		{
			Log.Info("DialogManager.beforePrintDialog_TestPrintClick");

			IBeforePrintDialog dialog = (IBeforePrintDialog)sender;
			// The test-print button reports CheckoutPrint, the same value the checkout dialog uses
			// for pay-and-print.
			this.BeforePrintResponse = DialogResponse.CheckoutPrint;
			dialog.Close();
		}

		/// <summary>
		/// Shows the user the Sender-Dialog
		/// </summary>
		public Address ShowEPostageSender()
		{
			Log.Info("DialogManager.ShowEPostageSender");
			this.Reset();

			IEPostageSenderDialog dialog = this.PresentationFactory.CreateEPostageSender();
			dialog.ApplyChangesClick += this.ePostageSenderDialog_ApplyChangesClick;
			// The address comes from Show's return value, not from SenderAddress, and the cast
			// yields null for any non-Address result. The apply handler still sets SenderAddress
			// and saves the address.
			Address result = dialog.Show() as Address;

			Application.DoEvents();
			return result;
		}

		private void ePostageSenderDialog_ApplyChangesClick(object sender, System.EventArgs e)
		{
			IEPostageSenderDialog dialog = (IEPostageSenderDialog)sender;
			Address senderAddress = dialog.SenderAddress;
			// A null address closes the dialog without touching SenderAddress or the address
			// store.
			if (senderAddress != null)
			{
				this.SenderAddress = senderAddress;

				try
				{
					// A failed save is only logged: SenderAddress keeps the new value and the
					// dialog still closes.
					ResourcesProvider.AddressStore.SaveSender(this.SenderAddress);
				}
				catch (System.ArgumentNullException ex)
				{
					Log.Error(ex);
				}
				catch (DatabaseWriteFailedException ex)
				{
					Log.Error(ex);
				}
			}
			dialog.Close();
		}

		/// <summary>
		/// Shows the login dialog
		/// </summary>
		public void ShowLogin()
		{
			Log.Info("DialogManager.ShowLogin");

			//reset all dialog results
			this.Reset();

			ILoginDialog dialog = this.PresentationFactory.CreateLogin();
			dialog.LoginClick += this.loginDialog_LoginClick;
			// The handler is attached before this check. An already authenticated user gets the
			// dialog closed without it ever being shown.
			if (User.Instance.Authenticated)
			{
				dialog.Close();
			}
			else
			{
				dialog.Show();
			}
			Application.DoEvents();
		}

		/// <summary>
		/// Shows the EULA
		/// </summary>
		public void ShowEula()
		{
			Log.Info("DialogManager.ShowEula");

			// There is no Reset here, because the EULA handlers write User.EulaValue rather than a
			// response field.
			IEulaConfirmationDialog dialog = this.PresentationFactory.CreateEulaConfirmation(User.Instance.EulaText);
			dialog.ConfirmedClick += this.EulaDialog_ConfirmedClick;
			dialog.NotConfirmedClick += this.EulaDialog_NotConfirmedClick;

			User sUser = User.Instance;

			dialog.Show();
			Application.DoEvents();
		}

		private void EulaDialog_NotConfirmedClick(object sender, System.EventArgs e)
		{
			IEulaConfirmationDialog dialog = sender as IEulaConfirmationDialog;
			if (sender is IEulaConfirmationDialog)
			{
				// Declining sets EulaValue to 0.
				User.Instance.EulaValue = 0;
			}
			dialog.Close();
		}

		private void EulaDialog_ConfirmedClick(object sender, System.EventArgs e)
		{
			IEulaConfirmationDialog dialog = sender as IEulaConfirmationDialog;
			if (dialog != null)
			{
				User loUserInstance = User.Instance;

				// Accepting sets 2 when NeverShowAgain is checked, otherwise 1.
				if (dialog.NeverShowAgain)
				{
					loUserInstance.EulaValue = 2;
				}
				else
				{
					loUserInstance.EulaValue = 1;
				}
			}
			dialog.Close();
		}

		private void loginDialog_LoginClick(object sender, System.EventArgs e)
		{
			ILoginDialog loginDialog = sender as ILoginDialog;
			if (loginDialog != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				User user = User.Instance;

				// The typed credentials go into the shared User instance, the add-in manager is
				// then asked to authenticate, and success is read back from User.Authenticated.
				user.Credentials.Username = loginDialog.Username;
				user.Credentials.Password = loginDialog.Password;

				this.AddinManager.AuthenticateUser();

				// On failure the dialog stays open for another attempt. Only success refreshes the
				// UI, optionally persists the credentials and closes the dialog.
				if (user.Authenticated)
				{
					this.AddinManager.RefreshUI();
					if (loginDialog.SaveCredentials)
					{
						user.SaveCredentials = true;
						user.Save();
					}
					loginDialog.Close();
				}
				Cursor.Current = null;
			}
		}

		#region ConfigurationDialog

		private void configurationDialog_ApplyChangesClick(object sender, System.EventArgs e)
		{
			Log.Info("DialogManager.configurationDialog_ApplyChangesClick");

			// Only closes the configuration dialog; nothing is read from it.
			IConfigurationDialog configurationDialog = (IConfigurationDialog)sender;
			configurationDialog.Close();
		}

		#endregion

		public void ShowWalletNotCovered(int wallet, int price)
		{
			Log.Info("DialogManager.ShowWalletNotCovered");

			//reset all dialog results
			this.Reset();

			// Purely informational: no handler is attached and nothing is returned.
			IWalletNotCoveredDialog dialog = this.PresentationFactory.CreateWalletNotCovered(wallet, price);
			dialog.Show();
			Application.DoEvents();
		}
		#endregion

	}
}
