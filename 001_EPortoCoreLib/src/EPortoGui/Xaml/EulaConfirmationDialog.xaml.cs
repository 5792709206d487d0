/*
 * Modal dialog that shows the licence text and reports whether the user accepts it through two
 * events. Neither button closes the window. NeverShowAgain exposes the checkbox so the caller can
 * read or preset it. Parent bounds set before Show let the window centre itself over the parent
 * when it loads.
 */
using System;
using System.Windows;
using EPortoCoreLib.Classes;

namespace EPortoGui.Xaml
{
    /// <summary>
    /// Interaktionslogik für EulaConfirmationDialog.xaml
    /// </summary>
    public partial class EulaConfirmationDialog : Window, EPortoGui.Interfaces.IEulaConfirmationDialog
    {
        public event EventHandler ConfirmedClick;
        public event EventHandler NotConfirmedClick;

        /// <summary>
        /// The state of the "Nicht mehr anzeigen" box.
        /// </summary>
        public bool NeverShowAgain
        {
            // IsChecked is a nullable bool. The comparison with true turns both the unchecked and
            // the indeterminate state into false.
            get { return this.checkBoxNeverShowAgain.IsChecked == true; }
            set { this.checkBoxNeverShowAgain.IsChecked = value; }
        }

        public EulaConfirmationDialog(string eulaText)
        {
            InitializeComponent();
            // Null text is shown as an empty box instead of being passed to the control.
            this.textBoxEula.Text = eulaText ?? string.Empty;
        }

        private void btn_confirm_Click(object sender, RoutedEventArgs e)
        {
            // The checkbox is not read here. Handlers read NeverShowAgain from the dialog passed
            // as sender.
            if (ConfirmedClick != null)
            {
                ConfirmedClick(this, new EventArgs());
            }
        }

        private void btn_notConfirm_Click(object sender, RoutedEventArgs e)
        {
            if (NotConfirmedClick != null)
            {
                NotConfirmedClick(this, new EventArgs());
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If every bound is 0, the XAML placement is kept. Otherwise the window is centred on
            // the parent's centre: for a parent 0..600 high and a dialog 400 high, Top is 100.
            if (this.ParentTop > 0 || this.ParentLeft > 0 || this.ParentRight > 0 || this.ParentBottom > 0)
            {
                this.Top = (this.ParentBottom + this.ParentTop) / 2 - this.ActualHeight / 2;
                this.Left = (this.ParentRight + this.ParentLeft) / 2 - this.ActualWidth / 2;
            }
        }

        /// <summary>
        /// Always returns null, so the result comes only through the events.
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
