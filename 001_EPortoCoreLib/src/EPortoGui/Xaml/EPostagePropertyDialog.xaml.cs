/*
 * Hosts a WPF dialog that edits one franking object: its recipient and sender address lines, the
 * recipient country, the product type and the extra services. Addresses are kept as lists of
 * expression lines, each ending in a "---" placeholder. The getters join them into one
 * concatenated expression, and the setters split such an expression back into lines. Init runs
 * from Window_Loaded after the caller has set FrankingObject and ListLabelParent. It fills the
 * controls and attaches selection handlers, so the chain country → product types → extra-service
 * checkboxes → price stays consistent. btn_ok_Click validates, writes the edited values back into
 * FrankingObject, persists sender changes and raises ApplyChangesClick.
 */
using evrilix.ListLabel19;
using evrilix.ListLabel25.Internetmarke;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Enums;
using EPortoCoreLib.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;

namespace EPortoGui.Xaml
{
    /// <summary>
    /// Interaction logic for EPostagePropertyDialog.xaml
    /// </summary>
    public partial class EPostagePropertyDialog : Window, EPortoGui.Interfaces.IEPostagePropertyDialog, EPortoGui.Interfaces.IDialog, INotifyPropertyChanged
    {
        #region fields
        /// <summary>
        /// Scratch buffer for the RecipientAddress getter; it is reset and rebuilt on every read,
        /// so it holds no state between reads.
        /// </summary>
        private string recipientAddress;
        /// <summary>
        /// Lines shown in the recipient list box. The "---" placeholder is always kept as the last
        /// item so that selecting or double-clicking it appends a new line.
        /// </summary>
        private ObservableCollection<string> recipientAddressList;
        private string senderAddress;
        private ObservableCollection<string> senderAddressList;
        /// <summary>
        /// Id of the stored sender currently chosen in the known-sender combo box; 0 means no
        /// deletable stored sender is selected.
        /// </summary>
        private int senderAddressId;
        private EPortoCoreLib.Interfaces.IFrankingObject frankingObject;
        private evrilix.ListLabel19.ListLabel listLabelParent;
        #endregion fields
        #region properties
        /// <summary>
        /// Screen bounds of the owner window, used by Window_Loaded to centre the dialog; when all
        /// four stay 0 the saved position from the settings is kept.
        /// </summary>
        public double ParentTop { get; set; }
        public double ParentLeft { get; set; }
        public double ParentRight { get; set; }
        public double ParentBottom { get; set; }

        public string RecipientAddress
        {
            // Joins every line except the "---" placeholder with the joiner text, then strips the
            // trailing joiner. An empty line becomes a pair of double quotes, an empty string
            // literal in the expression. Example: lines ["A", "", "---"] give A + "\r\n" + "" with
            // the quotes and CRLF written literally.
            get
            {
                recipientAddress = string.Empty;
                if (this.recipientAddressList != null && this.recipientAddressList.Count > 0)
                {
                    foreach (string address in recipientAddressList)
                    {
                        if (address != @"---")
                        {
                            recipientAddress += (address == string.Empty ? "\"\"" : address) + " + \"\r\n\" + ";
                        }
                    }
                }
                if (recipientAddress.Length > 0)
                {
                    // Removes the one trailing joiner added after the last line; when no line
                    // qualified, the length check above skips this and the empty string is
                    // returned.
                    return recipientAddress.Substring(0, recipientAddress.Length - (" + \"\r\n\" + ").Length);
                }
                return recipientAddress;
            }
            set
            {
                // Rebuilds the lines by splitting on the same joiner the getter uses. An empty
                // string leaves only the placeholder. A `""` line produced by the getter comes
                // back as the two-quote text, not as an empty line.
                this.recipientAddressList.Clear();
                if (value != string.Empty)
                {
                    var splittedString = value.Split(new string[] { " + \"\r\n\" + " }, StringSplitOptions.None);
                    foreach (string address in splittedString)
                    {
                        this.recipientAddressList.Add(address);
                    }
                }
                this.recipientAddressList.Add(@"---");
                // Rebinds the list box to the same collection after the bulk rebuild.
                this.textBoxRecipientAddress.ItemsSource = this.recipientAddressList;
                OnPropertyChanged(new PropertyChangedEventArgs("RecipientAddress"));
            }
        }

        public string SenderAddress
        {
            get
            {
                senderAddress = string.Empty;
                if (this.senderAddressList != null && this.senderAddressList.Count > 0)
                {
                    foreach (string address in senderAddressList)
                    {
                        if (address != @"---")
                        {
                            senderAddress += (address == string.Empty ? "\"\"" : address) + " + \"\r\n\" + ";
                        }
                    }
                }
                if (senderAddress.Length > 0)
                {
                    return senderAddress.Substring(0, senderAddress.Length - (" + \"\r\n\" + ").Length);
                }
                return senderAddress;
            }
            set
            {
                this.senderAddressList.Clear();
                if (value != string.Empty)
                {
                    var splittedString = value.Split(new string[] { " + \"\r\n\" + " }, StringSplitOptions.None);
                    foreach (string address in splittedString)
                    {
                        this.senderAddressList.Add(address);
                    }
                }
                this.senderAddressList.Add(@"---");
                this.textBoxSenderAddress.ItemsSource = this.senderAddressList;
                OnPropertyChanged(new PropertyChangedEventArgs("SenderAddress"));
            }
        }

        /// <summary>
        /// Object being edited; Init reads it, btn_ok_Click writes into it, and Show returns it, so
        /// it must be assigned before the window is loaded.
        /// </summary>
        public EPortoCoreLib.Interfaces.IFrankingObject FrankingObject
        {
            get { return frankingObject; }
            set { frankingObject = value; }
        }

        /// <summary>
        /// Passed to every ExpressionEvaluator the dialog creates for editing or evaluating address
        /// expressions.
        /// </summary>
        public evrilix.ListLabel19.ListLabel ListLabelParent
        {
            get { return listLabelParent; }
            set { listLabelParent = value; }
        }

        /// <summary>
        /// Ids of stored senders marked for deletion. FillSenderAddressComboBox hides them at once,
        /// but they are deleted from the address store only when OK is clicked.
        /// </summary>
        private List<int> deletedSenderIdsArray = new List<int>();
        #endregion properties
        #region constructors
        /// <summary>
        /// Seeds both address lists with just the placeholder and restores the last saved window
        /// position; the data-dependent setup waits for Window_Loaded, because FrankingObject can
        /// only be assigned after construction.
        /// </summary>
        public EPostagePropertyDialog()
        {
            InitializeComponent();
            this.recipientAddressList = new ObservableCollection<string>();
            this.recipientAddressList.Add(@"---");
            this.textBoxRecipientAddress.ItemsSource = this.recipientAddressList;

            this.senderAddressList = new ObservableCollection<string>();
            this.senderAddressList.Add(@"---");
            this.textBoxSenderAddress.ItemsSource = this.senderAddressList;

            this.Top = evrilix.ListLabel25.Internetmarke.Properties.Settings.Default.PropertyDialogTop;
            this.Left = evrilix.ListLabel25.Internetmarke.Properties.Settings.Default.PropertyDialogLeft;
        }
        #endregion constructors
        #region methods
        /// <summary>
        /// Addresses must come first: InitProducts reads the country that InitAddresses selects.
        /// </summary>
        private void Init()
        {
            InitAddresses();
            InitProducts();
        }

        private void InitAddresses()
        {
            // Country 0 is the default; when the recipient's country Id matches no item,
            // countryIndex stays 0 and that default remains.
            this.comboBoxRecipientCountry.ItemsSource = ResourcesProvider.CountryStore.GetCountries();
            this.comboBoxRecipientCountry.SelectedIndex = 0;
            if (this.FrankingObject.Recipient != null)
            {
                this.RecipientAddress = this.FrankingObject.Recipient.AddressCombined;
                this.textBoxRecipientAddress.FontFamily = new FontFamily(this.FrankingObject.FontName);
                if (this.FrankingObject.Recipient.Country != null)
                {
                    int recipientCountryPosition = this.FrankingObject.Recipient.Country.Id;
                    int countryIndex = 0;
                    if (this.comboBoxRecipientCountry.ItemsSource != null)
                    {
                        for (int i = 0; i < this.comboBoxRecipientCountry.Items.Count; i++)
                        {
                            if (((Country)this.comboBoxRecipientCountry.Items[i]).Id == recipientCountryPosition)
                            {
                                countryIndex = i;
                                break;
                            }
                        }
                        this.comboBoxRecipientCountry.SelectedIndex = countryIndex;
                    }
                }
            }
            // The handler is attached only after the initial selection, so the programmatic
            // SelectedIndex changes above do not reload product types through it; the same holds
            // for the known-sender handler below.
            this.comboBoxRecipientCountry.SelectionChanged += new SelectionChangedEventHandler(comboBoxRecipientCountry_SelectionChanged);
            this.FillSenderAddressComboBox();
            this.comboBoxKnownSender.SelectionChanged += new SelectionChangedEventHandler(comboBoxKnownSender_SelectionChanged);
        }

        /// <summary>
        /// Builds the known-sender combo box: stored senders, then a "new" and a "none" command
        /// entry, minus every id queued in deletedSenderIdsArray. Returns Count - 1, the index of
        /// the final "none" entry. Example: two remaining senders give [s1, s2, New, None] and a
        /// return value of 3.
        /// </summary>
        private int FillSenderAddressComboBox()
        {
            List<Address> knownSenderList = ResourcesProvider.AddressStore.KnownSenders;
            // With no stored sender, a blank Address is added to the list KnownSenders returned,
            // so index 0 always refers to an Address.
            if (knownSenderList.Count == 0)
                knownSenderList.Add(new Address());

            List<Address> comboBoxItems = new List<Address>(knownSenderList);
            comboBoxItems.Add(new AddressCommand(ComboBoxCommand.New, "Neue Adresse anlegen"));
            comboBoxItems.Add(new AddressCommand(ComboBoxCommand.None, "Keine Adresse verwenden"));
            foreach (int id in this.deletedSenderIdsArray)
            {
                comboBoxItems.RemoveAll(a => a.Id == id);
            }
            this.comboBoxKnownSender.ItemsSource = comboBoxItems;
            comboBoxKnownSender.SelectedIndex = 0;
            // An existing sender with a positive Id is preselected in the combo; a sender with Id
            // 0 or less leaves the combo empty but still fills the address lines.
            if (this.FrankingObject.Sender != null)
            {
                if (this.FrankingObject.Sender.Id > 0)
                    this.comboBoxKnownSender.SelectedItem = this.FrankingObject.Sender;
                else
                    this.comboBoxKnownSender.SelectedItem = null;
                if (this.FrankingObject.Sender != null)
                    this.SenderAddress = this.FrankingObject.Sender.AddressCombined;
                this.textBoxSenderAddress.FontFamily = new FontFamily(this.FrankingObject.FontName);
            }
            else
            {
                // Without an existing sender the first combo entry fills the lines, via ToString
                // rather than AddressCombined. The delete button is offered only when that entry
                // has a nonzero Id.
                Address firstSender = comboBoxItems.First();
                this.SenderAddress = firstSender.ToString();
                if (firstSender.Id != 0)
                {
                    senderAddressId = firstSender.Id;
                    this.btn_deleteSenderAdresse.Visibility = Visibility.Visible;
                }
            }
            return comboBoxItems.Count - 1;
        }

        /// <summary>
        /// Loads the product types for the selected country, and selects the product type and extra
        /// services of an existing product. Then it refreshes price and description, and locks
        /// product-related controls once the object is purchased.
        /// </summary>
        private void InitProducts()
        {
            Country country = this.comboBoxRecipientCountry.SelectedItem as Country;
            if (country != null)
            {
                List<ProductType> productTypes = ResourcesProvider.ProductStore.GetProductTypesByCountry(country);
                comboBoxProducts.ItemsSource = productTypes;
                comboBoxProducts.SelectedIndex = 0;

                // Attached after the first SelectedIndex assignment. It is attached only when a
                // country is selected, so later index changes rebuild the checkboxes only in that
                // case.
                comboBoxProducts.SelectionChanged += new SelectionChangedEventHandler(comboBoxProducts_SelectionChanged);
            }

            if (this.FrankingObject.Product != null)
            {
                // The loop has no break, so when several items share the Id the last one ends up
                // selected.
                for (int i = 0; i < comboBoxProducts.Items.Count; i++)
                {
                    if (((ProductType)comboBoxProducts.Items[i]).Id == this.FrankingObject.Product.ProductType.Id)
                    {
                        this.comboBoxProducts.SelectedIndex = i;
                    }
                }
            }
            // Called explicitly because the SelectionChanged handler may not be attached, or may
            // not fire when index 0 is already the match.
            this.CreateExtraServiceCheckboxes();
            if (this.FrankingObject.Product != null)
            {
                if (this.FrankingObject.Product.ExtraServices != null)
                {
                    List<CheckBox> checkBoxes = new List<CheckBox>();

                    if (stackpanelExtraServices.Children.Count > 0)
                    {
                        for (int i = 0; i < stackpanelExtraServices.Children.Count; i++)
                        {
                            var checkbox = stackpanelExtraServices.Children[i] as CheckBox;
                            if (checkbox != null)
                            {
                                checkBoxes.Add(checkbox);
                            }
                        }
                    }

                    // Ticks each checkbox whose tagged ExtraService is contained in the product's
                    // list. Setting IsChecked in code does not raise Click, so restrictions are
                    // recalculated explicitly afterwards.
                    var query = checkBoxes.Where(checkbox => this.FrankingObject.Product.ExtraServices.Contains(checkbox.Tag as ExtraService));
                    if (query.Count() > 0)
                    {
                        foreach (var checkbox in query)
                        {
                            checkbox.IsChecked = true;
                        }
                    }
                    this.UpdateExtraServiceCheckboxRestrictions();
                }
            }
            this.UpdateProductInfo();

            if (this.FrankingObject.IsPurchased)
            {
                this.comboBoxProducts.IsEnabled = false;
                this.comboBoxRecipientCountry.IsEnabled = false;

                // Once purchased, product type, country and extra services are frozen;
                // btn_ok_Click then skips the product lookup because comboBoxProducts is disabled.
                foreach (CheckBox checkbox in stackpanelExtraServices.Children)
                {
                    checkbox.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Replaces the checkboxes with one per extra service of the selected product type. Each
        /// box carries its ExtraService in Tag and reports user clicks to extraService_Checked.
        /// With no product type selected, the old boxes are left in place.
        /// </summary>
        private void CreateExtraServiceCheckboxes()
        {
            ProductType productType = this.comboBoxProducts.SelectedItem as ProductType;
            if (productType != null)
            {
                stackpanelExtraServices.Children.Clear();
                var extraServices = productType.ExtraServices;
                if (extraServices != null && extraServices.Count > 0)
                {
                    foreach (var extraService in extraServices)
                    {
                        CheckBox cb = new CheckBox();
                        cb.Content = extraService.Name;
                        cb.Tag = extraService;
                        cb.Click += new RoutedEventHandler(extraService_Checked);

                        stackpanelExtraServices.Children.Add(cb);
                    }
                }
            }
        }

        /// <summary>
        /// Enables only the unchecked services that can still be combined with the checked ones. A
        /// service stays enabled if some product of the same type includes every checked service
        /// plus at least that one more. Example: products {A}, {B}, {A,B}, {C}; checking A leaves
        /// only {A,B} as a candidate, so B stays enabled and C is disabled. With nothing checked,
        /// every box is enabled.
        /// </summary>
        private void UpdateExtraServiceCheckboxRestrictions()
        {
            ProductType productType = this.comboBoxProducts.SelectedItem as ProductType;
            if (productType != null)
            {
                Dictionary<ExtraService, CheckBox> checkedServiceChkBoxesDict = new Dictionary<ExtraService, CheckBox>();
                Dictionary<ExtraService, CheckBox> uncheckedServiceChkBoxesDict = new Dictionary<ExtraService, CheckBox>();

                if (stackpanelExtraServices.Children.Count > 0)
                {
                    for (int i = 0; i < stackpanelExtraServices.Children.Count; i++)
                    {
                        var checkbox = stackpanelExtraServices.Children[i] as CheckBox;
                        if (checkbox != null)
                        {
                            if (checkbox.IsChecked.Value)
                                checkedServiceChkBoxesDict.Add(checkbox.Tag as ExtraService, checkbox);
                            else
                                uncheckedServiceChkBoxesDict.Add(checkbox.Tag as ExtraService, checkbox);
                        }
                    }
                }

                int serviceChkBoxesCount = checkedServiceChkBoxesDict.Count;
                if (serviceChkBoxesCount > 0)
                {
                    // Disables every unchecked box first; the product loop below re-enables the
                    // reachable ones. Checked boxes are never disabled, so they can always be
                    // unchecked.
                    foreach (var chkBox in uncheckedServiceChkBoxesDict.Values.ToList())
                    {
                        chkBox.IsEnabled = false;
                    }

                    // A product qualifies when it has more services than are checked and its
                    // intersection with the checked set has exactly the checked count, that is, it
                    // contains all of them.
                    var query = ResourcesProvider.ProductStore.Products.Where(p => p.ProductType.Id == productType.Id && p.ExtraServices != null && p.ExtraServices.Count > serviceChkBoxesCount && p.ExtraServices.Intersect(checkedServiceChkBoxesDict.Keys.ToList()).Count() == serviceChkBoxesCount);
                    if (query.Count() > 0)
                    {
                        foreach (var product in query)
                        {
                            foreach (var service in product.ExtraServices)
                            {
                                if (uncheckedServiceChkBoxesDict.ContainsKey(service))
                                {
                                    uncheckedServiceChkBoxesDict[service].IsEnabled = true;
                                }
                            }
                        }
                    }
                }
                else if (stackpanelExtraServices.Children.Count > 0)
                {
                    for (int i = 0; i < stackpanelExtraServices.Children.Count; i++)
                    {
                        var checkbox = stackpanelExtraServices.Children[i] as CheckBox;
                        if (checkbox != null)
                        {
                            checkbox.IsEnabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any checkbox in the extra-service panel is checked, false for an
        /// empty panel.
        /// </summary>
        private bool IsExtraServiceSelected()
        {
            bool isChecked = false;
            if (this.stackpanelExtraServices != null && this.stackpanelExtraServices.Children.Count > 0)
            {
                for (int i = 0; i < this.stackpanelExtraServices.Children.Count; i++)
                {
                    if (this.stackpanelExtraServices.Children[i] is CheckBox)
                    {
                        if ((this.stackpanelExtraServices.Children[i] as CheckBox).IsChecked.Value)
                        {
                            isChecked = true;
                            break;
                        }
                    }
                }
            }
            return isChecked;
        }

        /// <summary>
        /// Raised by btn_ok_Click after FrankingObject has been updated.
        /// </summary>
        private void OnApplyChanges()
        {
            if (ApplyChangesClick != null)
                ApplyChangesClick(this, new EventArgs());
        }

        private void OnAddSenderAddress()
        {
            if (AddSenderAddress != null)
                AddSenderAddress(this, new EventArgs());
        }
        #endregion methods
        #region eventhandler
        /// <summary>
        /// Replaces the menu's items with fresh Cut/Copy/Paste entries and a trailing separator
        /// each time it opens. When the sender is not a ContextMenu, it only logs.
        /// </summary>
        private void ContextMenuEventHandler(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            Log.Info("ContextMenuEventHandler");
            var contextMenu = sender as System.Windows.Controls.ContextMenu;
            if (contextMenu != null)
            {
                List<MenuItem> commandsItems = GetStandardCommands();

                contextMenu.Items.Clear();
                foreach (MenuItem commandItem in commandsItems)
                {
                    contextMenu.Items.Add(commandItem);
                }

                Separator separator = new Separator();
                contextMenu.Items.Add(separator);
            }
            else
            {
                Log.Debug("No ContextMenu");
            }
        }

        /// <summary>
        /// Builds new MenuItem instances on every call, so the cleared menu never receives items
        /// still parented elsewhere. All three commands target the recipient list box.
        /// </summary>
        private List<MenuItem> GetStandardCommands()
        {
            List<MenuItem> commandsItems = new List<MenuItem>();
            MenuItem mItem = new MenuItem();
            mItem.Command = System.Windows.Input.ApplicationCommands.Cut;
            mItem.CommandTarget = this.textBoxRecipientAddress;
            commandsItems.Add(mItem);
            mItem = new MenuItem();
            mItem.Command = System.Windows.Input.ApplicationCommands.Copy;
            mItem.CommandTarget = this.textBoxRecipientAddress;
            commandsItems.Add(mItem);
            mItem = new MenuItem();
            mItem.Command = System.Windows.Input.ApplicationCommands.Paste;
            mItem.CommandTarget = this.textBoxRecipientAddress;
            commandsItems.Add(mItem);
            return commandsItems;
        }

        /// <summary>
        /// Runs Init here because FrankingObject is set through a property after construction.
        /// Centres the dialog on the owner bounds using the laid-out size. Example: ParentTop 100
        /// and ParentBottom 700 with ActualHeight 300 give Top = 400 - 150 = 250.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Init();
            if (this.ParentTop > 0 || this.ParentLeft > 0 || this.ParentRight > 0 || this.ParentBottom > 0)
            {
                this.Top = (this.ParentBottom + this.ParentTop) / 2 - this.ActualHeight / 2;
                this.Left = (this.ParentRight + this.ParentLeft) / 2 - this.ActualWidth / 2;
            }
        }

        /// <summary>
        /// Clears the reference so a window closed by any route leaves Show returning null.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            this.FrankingObject = null;
        }

        /// <summary>
        /// Stores the position that the constructor restores next time.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            evrilix.ListLabel25.Internetmarke.Properties.Settings.Default.PropertyDialogTop = this.Top;
            evrilix.ListLabel25.Internetmarke.Properties.Settings.Default.PropertyDialogLeft = this.Left;
            evrilix.ListLabel25.Internetmarke.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Setting SelectedIndex after the new ItemsSource raises
        /// comboBoxProducts_SelectionChanged, which rebuilds the checkboxes and the price for the
        /// first product type of the new country.
        /// </summary>
        private void comboBoxRecipientCountry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Country country = this.comboBoxRecipientCountry.SelectedItem as Country;
            List<ProductType> productTypes = ResourcesProvider.ProductStore.GetProductTypesByCountry(country);
            comboBoxProducts.ItemsSource = productTypes;
            comboBoxProducts.SelectedIndex = 0;
        }

        /// <summary>
        /// The rebuilt boxes start unchecked and enabled, so no restriction pass is needed here;
        /// the price display is refreshed.
        /// </summary>
        private void comboBoxProducts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.CreateExtraServiceCheckboxes();
            this.UpdateProductInfo();
        }

        /// <summary>
        /// Wired to each checkbox's Click. Restrictions run before the price lookup so the panel
        /// reflects the new combination.
        /// </summary>
        private void extraService_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox)
            {
                this.UpdateExtraServiceCheckboxRestrictions();
                this.UpdateProductInfo();
            }
        }

        /// <summary>
        /// Opens the expression editor on the double-clicked line. On the placeholder the editor
        /// starts empty, its result replaces the placeholder, and a new placeholder is appended.
        /// The edit happens in place at the selected index, so line order is kept.
        /// </summary>
        private void textBoxRecipientAddress_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if ((e.Source as ListBox).SelectedItem != null)
            {
                try
                {
                    bool addNewItem = false;
                    if ((e.Source as ListBox).SelectedItem.ToString() == @"---")
                    {
                        addNewItem = true;
                    }
                    using (ExpressionEvaluator eval = new ExpressionEvaluator(this.listLabelParent))
                    {
                        string editExpression = eval.EditExpression(addNewItem ? string.Empty : (e.Source as ListBox).SelectedItem.ToString(), "Empfängeradresse");
                        recipientAddressList[(e.Source as ListBox).SelectedIndex] = editExpression;
                    }
                    if (addNewItem)
                    {
                        recipientAddressList.Add(@"---");
                    }
                }
                catch (LL_User_Aborted_Exception)
                {

                }
            }
        }

        private void textBoxSenderAddress_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if ((e.Source as ListBox).SelectedItem != null)
            {
                try
                {
                    bool addNewItem = false;
                    if ((e.Source as ListBox).SelectedItem.ToString() == @"---")
                    {
                        addNewItem = true;
                    }
                    using (ExpressionEvaluator eval = new ExpressionEvaluator(this.listLabelParent))
                    {
                        string editExpression = eval.EditExpression(addNewItem ? string.Empty : (e.Source as ListBox).SelectedItem.ToString(), "Absenderadresse");
                        senderAddressList[(e.Source as ListBox).SelectedIndex] = editExpression;
                    }
                    if (addNewItem)
                    {
                        senderAddressList.Add(@"---");
                    }
                    // Any manual change to the sender lines hides the stored-sender delete button.
                    // It reappears only when a known sender with a nonzero Id is selected again.
                    this.btn_deleteSenderAdresse.Visibility = Visibility.Hidden;
                }
                catch (LL_User_Aborted_Exception)
                {

                }
            }
        }

        /// <summary>
        /// After removal the same index points at the following line, or at the placeholder when
        /// the last line was removed. The selection handler then updates the buttons. The handler
        /// disables this button while the placeholder is selected.
        /// </summary>
        private void btn_deleteRecepient_Click(object sender, RoutedEventArgs e)
        {
            if (textBoxRecipientAddress.SelectedIndex != -1)
            {
                int index = this.textBoxRecipientAddress.SelectedIndex;
                recipientAddressList.RemoveAt(index);
                this.textBoxRecipientAddress.SelectedIndex = index;
            }
        }

        private void btn_deleteSender_Click(object sender, RoutedEventArgs e)
        {
            if (textBoxSenderAddress.SelectedIndex != -1)
            {
                int index = textBoxSenderAddress.SelectedIndex;
                senderAddressList.RemoveAt(index);
                this.textBoxSenderAddress.SelectedIndex = index;
                this.btn_deleteSenderAdresse.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Writes the new expression into the last slot, which is always the placeholder, then
        /// appends a fresh placeholder. Cancelling leaves the list unchanged.
        /// </summary>
        private void btn_newRecepient_Click(object sender, RoutedEventArgs e)
        {
            string result = string.Empty;
            try
            {
                using (ExpressionEvaluator eval = new ExpressionEvaluator(this.listLabelParent))
                {
                    result = eval.EditExpression(string.Empty, "Empfängeradresse");
                    recipientAddressList[recipientAddressList.Count - 1] = result;
                }
                recipientAddressList.Add(@"---");
            }
            catch (LL_User_Aborted_Exception)
            {

            }
        }

        private void btn_newSender_Click(object sender, RoutedEventArgs e)
        {
            string result = string.Empty;
            try
            {
                using (ExpressionEvaluator eval = new ExpressionEvaluator(this.listLabelParent))
                {
                    result = eval.EditExpression(string.Empty, "Absenderadresse");
                    senderAddressList[senderAddressList.Count - 1] = result;
                }
                senderAddressList.Add(@"---");
                this.btn_deleteSenderAdresse.Visibility = Visibility.Hidden;
            }
            catch (LL_User_Aborted_Exception)
            {

            }
        }

        /// <summary>
        /// Behaves like the double-click handler, but acts on the list box's current selection, so
        /// it can also be invoked with no mouse event.
        /// </summary>
        private void btn_editRecepient_Click(object sender, RoutedEventArgs e)
        {
            if (textBoxRecipientAddress.SelectedItem != null)
            {
                try
                {
                    bool addNewItem = false;
                    if (textBoxRecipientAddress.SelectedItem.ToString() == @"---")
                    {
                        addNewItem = true;
                    }
                    // The editor starts empty for the placeholder and with the line's text
                    // otherwise.
                    string result = new ExpressionEvaluator(this.listLabelParent).EditExpression(addNewItem ? string.Empty : textBoxRecipientAddress.SelectedItem.ToString(), "Empfängeradresse");
                    recipientAddressList[this.textBoxRecipientAddress.SelectedIndex] = result;
                    if (addNewItem)
                    {
                        recipientAddressList.Add(@"---");
                    }
                }
                catch (LL_User_Aborted_Exception)
                {

                }
            }
        }

        private void btn_editSender_Click(object sender, RoutedEventArgs e)
        {
            if (textBoxSenderAddress.SelectedItem != null)
            {
                try
                {
                    bool addNewItem = false;
                    if (textBoxSenderAddress.SelectedItem.ToString() == @"---")
                    {
                        addNewItem = true;
                    }
                    string result = new ExpressionEvaluator(this.listLabelParent).EditExpression(addNewItem ? string.Empty : textBoxSenderAddress.SelectedItem.ToString(), "Absenderadresse");
                    senderAddressList[this.textBoxSenderAddress.SelectedIndex] = result;

                    if (addNewItem)
                    {
                        senderAddressList.Add(@"---");
                    }
                    this.btn_deleteSenderAdresse.Visibility = Visibility.Hidden;
                }
                catch (LL_User_Aborted_Exception)
                {

                }
            }

        }

        /// <summary>
        /// Moves the selected line one place up by removing and reinserting it, then reselects it.
        /// The selection handler disables this button at index 0 and on the placeholder.
        /// </summary>
        private void btn_upRecepient_Click(object sender, RoutedEventArgs e)
        {
            if (textBoxRecipientAddress.SelectedItem != null)
            {
                string item = textBoxRecipientAddress.SelectedItem.ToString();
                int index = textBoxRecipientAddress.SelectedIndex;
                recipientAddressList.RemoveAt(this.textBoxRecipientAddress.SelectedIndex);
                recipientAddressList.Insert(index - 1, item);
                this.textBoxRecipientAddress.SelectedIndex = index - 1;
            }
        }

        private void btn_upSender_Click(object sender, RoutedEventArgs e)
        {
            if (textBoxSenderAddress.SelectedItem != null)
            {
                string item = textBoxSenderAddress.SelectedItem.ToString();
                int index = this.textBoxSenderAddress.SelectedIndex;
                senderAddressList.RemoveAt(this.textBoxSenderAddress.SelectedIndex);
                senderAddressList.Insert(index - 1, item);
                this.textBoxSenderAddress.SelectedIndex = index - 1;
                this.btn_deleteSenderAdresse.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Moves the selected line one place down. The selection handler disables this at index
        /// Count - 2, the last real line, so the placeholder always stays last. Example: [A, B,
        /// ---] has Count 3, so B at index 1 cannot move down.
        /// </summary>
        private void btn_downRecepient_Click(object sender, RoutedEventArgs e)
        {
            if (textBoxRecipientAddress.SelectedItem != null)
            {
                string item = textBoxRecipientAddress.SelectedItem.ToString();
                int index = textBoxRecipientAddress.SelectedIndex;
                recipientAddressList.RemoveAt(this.textBoxRecipientAddress.SelectedIndex);
                recipientAddressList.Insert(index + 1, item);
                this.textBoxRecipientAddress.SelectedIndex = index + 1;
            }
        }

        private void btn_downSender_Click(object sender, RoutedEventArgs e)
        {
            if (textBoxSenderAddress.SelectedItem != null)
            {
                string item = textBoxSenderAddress.SelectedItem.ToString();
                int index = this.textBoxSenderAddress.SelectedIndex;
                senderAddressList.RemoveAt(this.textBoxSenderAddress.SelectedIndex);
                senderAddressList.Insert(index + 1, item);
                this.textBoxSenderAddress.SelectedIndex = index + 1;
                this.btn_deleteSenderAdresse.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Sets each button's enabled state and swaps its image content from the window resources.
        /// On the placeholder all four buttons are disabled. For a real line all are enabled except
        /// Up at the first index and Down at the last real line.
        /// </summary>
        private void textBoxRecipientAddress_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((e.Source as ListBox).SelectedItem != null)
            {
                if ((e.Source as ListBox).SelectedItem.ToString() == @"---")
                {
                    this.btn_deleteRecepient.IsEnabled = false;
                    this.btn_deleteRecepient.Content = this.FindResource("DeleteDisable");
                    this.btn_upRecepient.IsEnabled = false;
                    this.btn_upRecepient.Content = this.FindResource("UpDisable");
                    this.btn_downRecepient.IsEnabled = false;
                    this.btn_downRecepient.Content = this.FindResource("DownDisable");
                    this.btn_editRecepient.IsEnabled = false;
                    this.btn_editRecepient.Content = this.FindResource("EditDisable");
                }
                else
                {
                    this.btn_deleteRecepient.IsEnabled = true;
                    this.btn_deleteRecepient.Content = this.FindResource("DeleteEnable");
                    this.btn_upRecepient.IsEnabled = true;
                    this.btn_upRecepient.Content = this.FindResource("UpEnable");
                    this.btn_downRecepient.IsEnabled = true;
                    this.btn_downRecepient.Content = this.FindResource("DownEnable");
                    this.btn_editRecepient.IsEnabled = true;
                    this.btn_editRecepient.Content = this.FindResource("EditEnable");
                }
                if ((e.Source as ListBox).SelectedIndex == 0)
                {
                    this.btn_upRecepient.IsEnabled = false;
                    this.btn_upRecepient.Content = this.FindResource("UpDisable");
                }
                if ((e.Source as ListBox).SelectedIndex == (e.Source as ListBox).Items.Count - 2)
                {
                    this.btn_downRecepient.IsEnabled = false;
                    this.btn_downRecepient.Content = this.FindResource("DownDisable");
                }
            }
        }

        /// <summary>
        /// Same button logic as for the recipient list, applied to the sender list's buttons.
        /// </summary>
        private void textBoxSenderAddress_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((e.Source as ListBox).SelectedItem != null)
            {
                if ((e.Source as ListBox).SelectedItem.ToString() == @"---")
                {
                    this.btn_deleteSender.IsEnabled = false;
                    this.btn_deleteSender.Content = this.FindResource("DeleteDisable");
                    this.btn_upSender.IsEnabled = false;
                    this.btn_upSender.Content = this.FindResource("UpDisable");
                    this.btn_downSender.IsEnabled = false;
                    this.btn_downSender.Content = this.FindResource("DownDisable");
                    this.btn_editSender.IsEnabled = false;
                    this.btn_editSender.Content = this.FindResource("EditDisable");
                }
                else
                {
                    this.btn_deleteSender.IsEnabled = true;
                    this.btn_deleteSender.Content = this.FindResource("DeleteEnable");
                    this.btn_upSender.IsEnabled = true;
                    this.btn_upSender.Content = this.FindResource("UpEnable");
                    this.btn_downSender.IsEnabled = true;
                    this.btn_downSender.Content = this.FindResource("DownEnable");
                    this.btn_editSender.IsEnabled = true;
                    this.btn_editSender.Content = this.FindResource("EditEnable");
                }
                if ((e.Source as ListBox).SelectedIndex == 0)
                {
                    this.btn_upSender.IsEnabled = false;
                    this.btn_upSender.Content = this.FindResource("UpDisable");
                }
                if ((e.Source as ListBox).SelectedIndex == (e.Source as ListBox).Items.Count - 2)
                {
                    this.btn_downSender.IsEnabled = false;
                    this.btn_downSender.Content = this.FindResource("DownDisable");
                }
            }
        }

        /// <summary>
        /// Queues the chosen stored sender for deletion and rebuilds the combo without it. It then
        /// selects the returned last index, the "none" entry, so
        /// comboBoxKnownSender_SelectionChanged clears the sender lines. Nothing is removed from
        /// the store until OK is clicked.
        /// </summary>
        private void btn_deleteSenderAdresse_Click(object sender, RoutedEventArgs e)
        {
            if (senderAddressId != 0)
            {
                this.deletedSenderIdsArray.Add(this.senderAddressId);
                this.comboBoxKnownSender.SelectedIndex = this.FillSenderAddressComboBox();
            }
        }

        /// <summary>
        /// Shows the description panel only for a product with a description, and always shows the
        /// price for a matching product. Price is divided by 100 before currency formatting, so 85
        /// displays as 0.85 in the current culture's currency format. Without a matching product
        /// both panels are hidden.
        /// </summary>
        private void UpdateProductInfo()
        {
            EPortoCoreLib.Data.Product product = GetProductFromDialogSettings();
            if (product != null)
            {
                if (!string.IsNullOrEmpty(product.Description))
                {
                    this.stackpanelProductDescription.DataContext = product;
                    this.stackpanelProductDescription.Visibility = Visibility.Visible;
                }
                else
                {
                    this.stackpanelProductDescription.Visibility = Visibility.Hidden;
                }
                this.textBlockProductPrice.Text = string.Format("{0:C}", product.Price / 100f);
                this.stackpanelPrice.Visibility = Visibility.Visible;
            }
            else
            {
                this.stackpanelProductDescription.DataContext = null;
                this.stackpanelProductDescription.Visibility = Visibility.Hidden;
                this.stackpanelPrice.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Returns the first product of the selected type whose extra services are exactly the
        /// checked ones, or null when none matches or no type is selected.
        /// </summary>
        private EPortoCoreLib.Data.Product GetProductFromDialogSettings()
        {
            EPortoCoreLib.Data.Product product = null;
            ProductType productType = this.comboBoxProducts.SelectedItem as ProductType;
            if (productType != null)
            {
                var extraServices = new List<ExtraService>();
                if (this.stackpanelExtraServices.Children.Count > 0)
                {
                    for (int i = 0; i < this.stackpanelExtraServices.Children.Count; i++)
                    {
                        var cb = stackpanelExtraServices.Children[i] as CheckBox;
                        if (cb != null)
                        {
                            if (cb.IsChecked.Value)
                            {
                                ExtraService extraService = cb.Tag as ExtraService;
                                extraServices.Add(extraService);
                            }
                        }
                    }
                }

                List<EPortoCoreLib.Data.Product> products = EPortoCoreLib.Classes.ResourcesProvider.ProductStore.Products;
                int extraServicesCount = extraServices.Count;
                if (extraServicesCount > 0)
                {
                    // Equal count plus a full intersection means the same set in any order.
                    // Example: checked {A,B} matches a product with {B,A} but not one with
                    // {A,B,C}.
                    var query = products.Where(p => p.ProductType.Id == productType.Id && p.ExtraServices != null && p.ExtraServices.Count == extraServicesCount && p.ExtraServices.Intersect(extraServices).Count() == extraServicesCount);

                    if (query.Count() > 0)
                    {
                        product = query.First();
                    }
                }
                else
                {
                    // With nothing checked, only products whose ExtraServices is null match; a
                    // product with an empty non-null list does not.
                    var query = products.Where(p => p.ProductType.Id == productType.Id && p.ExtraServices == null);
                    if (query.Count() > 0)
                    {
                        product = query.First();
                    }
                }
            }
            return product;
        }

        /// <summary>
        /// Resets the stored-sender id and hides the delete button, then acts on the choice. A
        /// command entry clears or re-edits the sender lines. A real Address fills the lines and
        /// offers deletion when its Id is nonzero.
        /// </summary>
        private void comboBoxKnownSender_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.senderAddressId = 0;
            this.btn_deleteSenderAdresse.Visibility = Visibility.Hidden;
            AddressCommand command = this.comboBoxKnownSender.SelectedItem as AddressCommand;
            if (command != null)
            {
                switch (command.Command)
                {
                    case ComboBoxCommand.None:
                        this.SenderAddress = string.Empty;
                        // Setting SelectedItem to null re-enters this handler, where the label is
                        // cleared. Control then returns here and the label below is set to the
                        // command text, which is what remains shown.
                        this.comboBoxKnownSender.SelectedItem = null;
                        break;
                    case ComboBoxCommand.New:
                        this.comboBoxKnownSender.SelectedItem = null;
                        this.SenderAddress = "";
                        // Clears the lines and then runs the sender edit handler on the sender
                        // list's current selection.
                        this.btn_editSender_Click(sender, new RoutedEventArgs());
                        break;
                }
                this.labelKnownSender.Content = command.CommandText;
            }
            else
            {
                this.labelKnownSender.Content = string.Empty;
                Address addr = this.comboBoxKnownSender.SelectedItem as Address;
                if (addr != null)
                {
                    this.SenderAddress = addr.AddressCombined;
                    this.senderAddressId = addr.Id;
                    if (addr.Id != 0)
                    {
                        this.btn_deleteSenderAdresse.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Writes recipient, country and sender back into FrankingObject, storing both the raw
        /// expression and its evaluated text. A failed validity check asks the user, and answering
        /// No stops the whole method. Queued deletions and the sender are then persisted. A product
        /// matching the dialog is required unless the product combo is disabled. The window is not
        /// closed here; ApplyChangesClick is raised instead.
        /// </summary>
        private void btn_ok_Click(object sender, RoutedEventArgs e)
        {
            if (this.FrankingObject.Recipient == null)
                this.FrankingObject.Recipient = new Address();
            this.FrankingObject.Recipient.AddressCombined = this.RecipientAddress;
            using (ExpressionEvaluator eval = new ExpressionEvaluator(listLabelParent))
            {
                if (!string.IsNullOrEmpty(this.RecipientAddress))
                {
                    this.FrankingObject.Recipient.AddressCombinedEvaluated = eval.Evaluate(this.RecipientAddress).ToString();
                }
                this.FrankingObject.Recipient.Country = this.comboBoxRecipientCountry.SelectedItem as Country;
                if (!this.FrankingObject.RecipientValíd)
                {
                    if (Notify.ApplyInfoMsgAddin(ResourcesProvider.MessageStore.Get("NOTF_RECIPIENT_SIZE")) == System.Windows.Forms.DialogResult.No)
                        return;
                }
                else
                {
                    Log.Debug("Recipient is valid");
                }

                if (string.IsNullOrEmpty(this.SenderAddress))
                {
                    this.FrankingObject.Sender = null;
                }
                else
                {
                    Address addr = this.comboBoxKnownSender.SelectedItem as Address;
                    // Reuses the existing sender object unless there is none, or a different
                    // stored Address is chosen in the combo. Example: existing sender Id 5 with
                    // combo entry Id 7 switches to address 7. With no combo selection the existing
                    // object is kept and only its text is overwritten.
                    if (this.FrankingObject.Sender == null || (addr != null && addr.GetType() != typeof(AddressCommand) && addr.Id != this.FrankingObject.Sender.Id))
                    {
                        if (addr != null && addr.GetType() != typeof(AddressCommand))
                        {
                            this.FrankingObject.Sender = addr;
                        }
                        else
                        {
                            this.FrankingObject.Sender = new Address();
                        }
                    }
                    this.FrankingObject.Sender.AddressCombined = this.SenderAddress;
                    if (!string.IsNullOrEmpty(this.SenderAddress))
                    {
                        this.FrankingObject.Sender.AddressCombinedEvaluated = eval.Evaluate(this.SenderAddress).ToString();
                    }
                }
                if (!this.FrankingObject.SenderValid)
                {
                    if (Notify.ApplyInfoMsgAddin(ResourcesProvider.MessageStore.Get("NOTF_SENDER_SIZE")) == System.Windows.Forms.DialogResult.No)
                        return;
                }
                else
                {
                    Log.Debug("Sender is valid");
                }

                // Applies the queued deletions before saving the current sender. The two caught
                // exception types are only logged, so the OK flow continues to the product step.
                try
                {
                    foreach (int id in deletedSenderIdsArray)
                    {
                        ResourcesProvider.AddressStore.DeleteSender(id);
                    }
                    ResourcesProvider.AddressStore.SaveSender(this.FrankingObject.Sender);
                }
                catch (ArgumentNullException ane)
                {
                    Log.Error(ane);
                }
                catch (EPortoCoreLib.Exceptions.DatabaseWriteFailedException dwe)
                {
                    Log.Error(dwe);
                }
            }

            // Skipped for purchased objects, whose product combo InitProducts disabled; their
            // product stays untouched.
            if (this.comboBoxProducts.IsEnabled)
            {
                EPortoCoreLib.Data.Product product = this.GetProductFromDialogSettings();
                if (product == null)
                {
                    // Shows an error and returns without raising ApplyChangesClick, so the user
                    // can change the service combination and retry.
                    Notify.ShowErrorMsgAddin(ResourcesProvider.MessageStore.Get("ERROR_EXTRA_SERVICE_COMBINATION_NOT_AVAILABLE"));
                    return;
                }
                else
                {
                    this.FrankingObject.Product = product;
                }
            }
            this.OnApplyChanges();
        }

        /// <summary>
        /// Clears FrankingObject before closing, so Show reports that nothing was applied.
        /// </summary>
        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            this.FrankingObject = null;
            this.Close();
        }

        private void btn_help_Click(object sender, RoutedEventArgs e)
        {
            NetHelper.OpenUrlByName("LINK_HELP");
        }

        /// <summary>
        /// ApplyChangesClick is raised after a successful OK; AddSenderAddress is raised through
        /// OnAddSenderAddress.
        /// </summary>
        public event EventHandler ApplyChangesClick;
        public event EventHandler AddSenderAddress;

        /// <summary>
        /// Explicit IDialog member that forwards to Window.Close, so Window_Closing saves the
        /// position as with any close.
        /// </summary>
        void EPortoGui.Interfaces.IDialog.Close()
        {
            this.Close();
        }

        /// <summary>
        /// Returns FrankingObject after ModalWindow.ShowModal returns; it is null if the window was
        /// closed by then.
        /// </summary>
        public object Show()
        {
            ModalWindow.ShowModal(this);
            this.Activate();
            return this.FrankingObject;
        }

        /// <summary>
        /// Opens the URL stored in the hyperlink's Tag through the shell; without a Tag URL it
        /// shows a message from the message store instead.
        /// </summary>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink h = sender as Hyperlink;
            if (h != null)
            {
                string url = h.Tag as string;
                if (!string.IsNullOrEmpty(url))
                {
                    System.Diagnostics.Process.Start(url);
                }
                else
                {
                    MessageBox.Show(ResourcesProvider.MessageStore.Get("NOTF_NO_PRODUCT_LINK_AVAILABLE"));
                }
            }
        }
        #endregion eventhandler
        #region implementation of INotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised by the address setters, so bindings to RecipientAddress and SenderAddress refresh
        /// after a bulk rebuild.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }
        #endregion implementation of INotifyPropertyChanged
    }
}
