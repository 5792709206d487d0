/*
 * Implements the presentation factory with the WPF dialogs from EPortoGui.Xaml. It returns a new
 * dialog instance on every call, so each Show in DialogManager works on a fresh window.
 */
using EPortoGui.Interfaces;
using EPortoGui.Xaml;

namespace EPortoGui.Classes
{
	class WpfFactory : IPresentationFactory
	{
		public ILoginDialog CreateLogin()
		{
			return new LoginDialog();
		}
		public IEulaConfirmationDialog CreateEulaConfirmation(string eulaText)
		{
			return new EulaConfirmationDialog(eulaText);
		}
		public IEPostagePropertyDialog CreateEPostageProperty()
		{
			return new EPostagePropertyDialog();
		}
		public IBeforePrintDialog CreateBeforePrint()
		{
			return new BeforePrintDialog();
		}

		public IEPostageSenderDialog CreateEPostageSender()
		{
			return new EPostageSenderDialog();
		}
		/// <summary>
		/// The amounts and the flag go straight to the dialog's constructor.
		/// </summary>
		public ICheckoutConfirmationDialog CreateCheckoutConfirmation(int wallet, int frankingCount, int price, bool beforePrint)
		{
			return new CheckoutConfirmationDialog(wallet, frankingCount, price, beforePrint);
		}

		public IWalletNotCoveredDialog CreateWalletNotCovered(int wallet, int price)
		{
			return new WalletNotCoveredDialog(wallet, price);
		}

	}
}
