/*
 * Modal notice that the prepaid balance does not cover a chosen stamp. Price and Wallet are whole
 * cents passed to the constructor; WalletMsg and CoverMsg turn them into euro texts from the
 * message store, or from built-in German defaults when the store returns nothing. One button opens
 * the wallet link and closes, the other just closes.
 */
using System.Windows;
using System.Windows.Controls;
using EPortoGui.Classes;
using EPortoCoreLib.Classes;

namespace EPortoGui.Xaml
{
    /// <summary>
    /// Interaktionslogik für WalletNotCoveredDialog.xaml
    /// </summary>
    public partial class WalletNotCoveredDialog : Window, EPortoGui.Interfaces.IWalletNotCoveredDialog
    {
        public int Price
        {
            get { return price; }
            set { price = value; }
        }

        public int Wallet
        {
            get { return wallet; }
            set { wallet = value; }
        }

        public string WalletMsg
        {
            get
            {
                // The text is fetched again on every read, so the walletMsg field only caches the
                // latest template.
                walletMsg = ResourcesProvider.MessageStore.Get("NOTF_WALLET_BALANCE");
                if (string.IsNullOrEmpty(walletMsg))
                    walletMsg = "Aktuelles Guthaben Ihrer Portokasse: {0:0.00} EUR.";
                // Cents become euros with two decimals: Wallet 150 gives 1.50, with the separator
                // of the current culture.
                return string.Format(walletMsg, (decimal)this.Wallet / 100);
            }
        }
        public string CoverMsg
        {
            get
            {
                coverMsg = ResourcesProvider.MessageStore.Get("NOTF_WALLET_BALANCE_NOT_COVERED_EXCEPTION");
                if (string.IsNullOrEmpty(coverMsg))
                    coverMsg = "Ihr aktuelles Guthaben reicht nicht aus, um das ausgewählte Internetmarke im Wert von {0:0.00} EUR zu bezahlen.";
                // Same conversion for the price, e.g. Price 85 gives 0.85.
                return string.Format(coverMsg, (decimal)this.Price / 100);
            }
        }

        private int wallet;
        private int price;

        private string walletMsg;
        private string coverMsg;

        /// <summary>
        /// Private, so callers must supply both amounts through the other constructor.
        /// </summary>
        private WalletNotCoveredDialog()
        {
            InitializeComponent();
        }

        public WalletNotCoveredDialog(int wallet, int price)
        {
            // Both amounts are set before InitializeComponent builds the window content.
            this.Wallet = wallet;
            this.Price = price;
            InitializeComponent();
        }

        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btn_porto_Click(object sender, RoutedEventArgs e)
        {
            // Opens the link before closing, so the user can top up the balance.
            NetHelper.OpenUrlByName("LINK_WALLET");
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.ParentTop > 0 || this.ParentLeft > 0 || this.ParentRight > 0 || this.ParentBottom > 0)
            {
                this.Top = (this.ParentBottom + this.ParentTop) / 2 - this.ActualHeight / 2;
                this.Left = (this.ParentRight + this.ParentLeft) / 2 - this.ActualWidth / 2;
            }
        }

        public object Show()
        {
            ModalWindow.ShowModal(this);
            // Nothing is returned; the dialog only informs and closes.
            return null;
        }

        public double ParentTop
        {
            get;
            set;
        }

        public double ParentLeft
        {
            get;
            set;
        }

        public double ParentRight
        {
            get;
            set;
        }

        public double ParentBottom
        {
            get;
            set;
        }
    }
}
