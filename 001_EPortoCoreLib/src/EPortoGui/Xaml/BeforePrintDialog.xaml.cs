/*
 * Modal dialog that offers a test print or a paid print and reports the choice only through its
 * two events. It does not close itself or act on the choice. The caller sets the parent bounds
 * before Show so the window can centre itself over the parent once it has loaded.
 */
using System;
using System.Windows;
using EPortoCoreLib.Classes;

namespace EPortoGui.Xaml
{
    /// <summary>
    /// Interaktionslogik für BeforePrintDialog.xaml
    /// </summary>
    public partial class BeforePrintDialog : Window, EPortoGui.Interfaces.IBeforePrintDialog
    {
        public event EventHandler TestPrintClick;
        public event EventHandler PaymentPrintClick;

        public BeforePrintDialog()
        {
            InitializeComponent();
        }

        private void btn_testPrint_Click(object sender, RoutedEventArgs e)
        {
            if (TestPrintClick != null)
            {
                TestPrintClick(this, new EventArgs());
            }
        }

        private void btn_paymentPrint_Click(object sender, RoutedEventArgs e)
        {
            if (PaymentPrintClick != null)
            {
                PaymentPrintClick(this, new EventArgs());
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If all bounds are left at 0, the window keeps its XAML placement. Example: parent
            // top 100, bottom 500, left 200, right 800 with a dialog 200 high and 300 wide gives
            // Top 200 and Left 350.
            if (this.ParentTop > 0 || this.ParentLeft > 0 || this.ParentRight > 0 || this.ParentBottom > 0)
            {
                this.Top = (this.ParentBottom + this.ParentTop) / 2 - this.ActualHeight / 2;
                this.Left = (this.ParentRight + this.ParentLeft) / 2 - this.ActualWidth / 2;
            }
        }

        /// <summary>
        /// Always returns null, so the caller gets the outcome only from the events.
        /// </summary>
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
