/*
 * Modal dialog that shows how many stamps are bought, their price and the current wallet balance,
 * then reports payment through its events. BeforePrint picks which of the two payment buttons is
 * shown. Cancel only closes the window and raises no event. The parent bounds are set before Show
 * so the window centres itself when it loads.
 */
using System;
using System.Windows;
using EPortoCoreLib.Classes;

namespace EPortoGui.Xaml
{
    /// <summary>
    /// Interaktionslogik für CheckoutConfirmationDialog.xaml
    /// </summary>
    public partial class CheckoutConfirmationDialog : Window, EPortoGui.Interfaces.ICheckoutConfirmationDialog
    {
        public event EventHandler PaymentClick;
        public event EventHandler PaymentPrintClick;

        /// <summary>
        /// Backing field for BeforePrint. It is written only through the setter, so the field and
        /// the visibility of the buttons stay in step.
        /// </summary>
        private bool beforePrint;

        /// <summary>
        /// True when the stamps are printed after the checkout: the dialog then offers
        /// "Bezahlen &amp; drucken" and paying for the whole print job, otherwise "Bezahlen".
        /// </summary>
        public bool BeforePrint
        {
            get { return beforePrint; }
            set
            {
                beforePrint = value;
                // Exactly one of the two payment buttons is visible at a time. The accept-all box
                // is visible only together with the print button.
                this.btn_payment.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
                this.btn_paymentPrint.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                this.checkBoxAcceptAllPayments.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Wallet and price are in cents, e.g. 1250 shows as 12,50 EUR.
        /// </summary>
        public CheckoutConfirmationDialog(int wallet, int frankingCount, int price, bool beforePrint)
        {
            InitializeComponent();
            // The division is done in decimal, so cents survive: 1250 becomes 12.50. Integer
            // division would give 12. The separator follows the current culture.
            this.textBlockPrice.Text = string.Format("Sie kaufen {0} Internetmarke(n) im Wert von {1:0.00} EUR.", frankingCount, (decimal)price / 100);
            this.textBlockWallet.Text = string.Format("Aktuelles Guthaben Ihrer Portokasse: {0:0.00} EUR.", (decimal)wallet / 100);
            // Runs after InitializeComponent because the setter uses the named controls, which do
            // not exist before that call.
            this.BeforePrint = beforePrint;
        }

        private void btn_payment_Click(object sender, RoutedEventArgs e)
        {
            if (PaymentClick != null)
            {
                PaymentClick(this, new EventArgs());
            }
        }

        private void btn_paymentPrint_Click(object sender, RoutedEventArgs e)
        {
            // The answer holds until the next print job starts.
            User.Instance.AcceptAllPayments = this.checkBoxAcceptAllPayments.IsChecked == true;
            // The flag on User is written before the event is raised, so handlers already see the
            // new answer.
            if (PaymentPrintClick != null)
            {
                PaymentPrintClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// Closing here raises neither payment event.
        /// </summary>
        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Bounds left at 0 mean no parent was given, and the XAML placement is kept. Otherwise
            // the window's centre is put on the parent's centre.
            if (this.ParentTop > 0 || this.ParentLeft > 0 || this.ParentRight > 0 || this.ParentBottom > 0)
            {
                this.Top = (this.ParentBottom + this.ParentTop) / 2 - this.ActualHeight / 2;
                this.Left = (this.ParentRight + this.ParentLeft) / 2 - this.ActualWidth / 2;
            }
        }

        public object Show()
        {
            ModalWindow.ShowModal(this);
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
