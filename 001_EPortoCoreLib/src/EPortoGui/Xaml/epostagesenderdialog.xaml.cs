/*
 * Lets the user pick or type a sender address in a modal window. Init fills the combo box with the
 * known senders plus two command entries. Picking an entry copies its address into the rich text
 * box or clears it. OK turns the box's text into SenderAddress, records it as applied and raises
 * ApplyChangesClick. On close SenderAddress is reset to the last applied value, which Show hands
 * back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using EPortoGui.Classes;
using EPortoCoreLib.Data;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Enums;

namespace EPortoGui.Xaml
{
    /// <summary>
    /// Interaction logic for EPostageSenderDialog.xaml
    /// </summary>
    public partial class EPostageSenderDialog : Window, EPortoGui.Interfaces.IEPostageSenderDialog
    {
        public EPostageSenderDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Working address, changed by combo box picks and by OK; appliedSenderAddress only changes
        /// on OK and stays null until the first OK.
        /// </summary>
        Address senderAddress;
        Address appliedSenderAddress;
        public Address SenderAddress
        {
            get { return senderAddress; }
            set { senderAddress = value; }
        }

        private void Init()
        {
            var knownSenders = ResourcesProvider.AddressStore.KnownSenders;
            // Two slots beyond the known senders hold the command entries, so with 3 known senders
            // the array has length 5 and indices 3 and 4 are the commands; AddressCommand must
            // derive from Address to fit the array.
            var senderItems = new Address[knownSenders.Count + 2];
            knownSenders.CopyTo(senderItems);
            senderItems[senderItems.Length - 2] = new AddressCommand(ComboBoxCommand.New, "Neue Adresse anlegen");
            senderItems[senderItems.Length - 1] = new AddressCommand(ComboBoxCommand.None, "Keine Adresse verwenden");
            comboBoxKnownSender.ItemsSource = senderItems;
            // The selection is cleared before the handler is attached, so filling the list never
            // runs comboBoxKnownSender_SelectionChanged.
            comboBoxKnownSender.SelectedIndex = -1;
            comboBoxKnownSender.SelectionChanged += comboBoxKnownSender_SelectionChanged;
        }

        public event EventHandler ApplyChangesClick;
        private void OnApplyChanges()
        {
            if (ApplyChangesClick != null)
            {
                ApplyChangesClick(this, new EventArgs());
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Init();
            // Centering only happens when at least one parent bound is positive: ParentTop 100,
            // ParentBottom 500 and ActualHeight 200 give Top = 300 - 100 = 200.
            if (this.ParentTop > 0 || this.ParentLeft > 0 || this.ParentRight > 0 || this.ParentBottom > 0)
            {
                this.Top = (this.ParentBottom + this.ParentTop) / 2 - this.ActualHeight / 2;
                this.Left = (this.ParentRight + this.ParentLeft) / 2 - this.ActualWidth / 2;
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Only the address last applied with OK is kept when the window closes.
            this.SenderAddress = appliedSenderAddress;
        }

        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            // An empty text box clears the address; otherwise the current SenderAddress object is
            // reused, so when it came from the combo box the listed known sender itself gets the
            // new text.
            var senderAddress = XamlHelper.GetTextFromRichTextBox(richTextBoxSenderAddress);
            if (string.IsNullOrEmpty(senderAddress))
            {
                this.SenderAddress = null;
            }
            else
            {
                if (this.SenderAddress == null)
                    this.SenderAddress = new Address();
                this.SenderAddress.AddressCombined = senderAddress;
            }
            // Recorded before the event so Window_Closed later restores this value rather than any
            // pick made after OK.
            appliedSenderAddress = this.SenderAddress;
            OnApplyChanges();
        }

        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        void comboBoxKnownSender_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Command entries are told apart from real addresses by type; any other selection,
            // including none, goes to the else branch.
            var senderAddress = this.comboBoxKnownSender.SelectedItem as AddressCommand;
            if (senderAddress != null)
            {
                if (senderAddress.Command == ComboBoxCommand.None)
                {
                    XamlHelper.InsertTextIntoRichTextBox(richTextBoxSenderAddress, "");
                    this.SenderAddress = null;
                    // Resetting the index keeps a command entry from staying selected and raises
                    // SelectionChanged again with no selected item.
                    this.comboBoxKnownSender.SelectedIndex = -1;
                    return;
                }
                if (senderAddress.Command == ComboBoxCommand.New)
                {
                    XamlHelper.InsertTextIntoRichTextBox(richTextBoxSenderAddress, "");
                    this.SenderAddress = new Address();
                    this.comboBoxKnownSender.SelectedIndex = -1;
                    return;
                }
            }
            else
            {
                this.SenderAddress = this.comboBoxKnownSender.SelectedItem as Address;
                if (this.SenderAddress != null)
                {
                    XamlHelper.InsertTextIntoRichTextBox(richTextBoxSenderAddress, this.SenderAddress.AddressCombined);
                }
            }
        }

        public object Show()
        {
            ModalWindow.ShowModal(this);

            // Returns SenderAddress as it stands after the modal call; Window_Closed sets it to
            // the last address applied with OK.
            return this.SenderAddress;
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
