/*
 * Embeds a postage-franking element into a ListLabel report as a designer object. The object keeps
 * its configuration (product, sender and recipient expressions, country, credentials) in
 * ObjectProperties, and each designer event builds a fresh add-in manager, loads a franking object
 * from those properties, and works through the manager's states, dialogs and printer. While
 * printing, the franking is produced and paid through the manager's print state, and a
 * cancellation there aborts the whole ListLabel print job. Credentials and per-print flags also go
 * into the shared User.Instance singleton, so they reach the add-in code outside this object.
 * Checkout results from the manager are re-raised as this object's own event with design and
 * export context attached.
 */
using System.Net;
using evrilix.ListLabel19;
using evrilix.ListLabel25.Internetmarke.Properties;
using EPortoAddIn;
using EPortoAddIn.Classes.States.Single;
using EPortoComm.Exceptions;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Data;
using EPortoCoreLib.Database;
using EPortoCoreLib.Enums;
using EPortoGui.Enums;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace evrilix.ListLabel25.Internetmarke
{
    public class EPortoObject : DesignerObject
    {
        #region DLL-Imports
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Used by IsDesigning to enumerate top-level windows and find which process owns each one.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);
        [DllImport("user32.dll", SetLastError = true)]
        static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);
        #endregion

        #region Fields
        /// <summary>
        /// Set only by the Parent getter in the code shown; _ownsParent records that this object
        /// created it and must dispose it.
        /// </summary>
        private ListLabel _parent;
        private bool _ownsParent;
        private ExpressionEvaluator _senderExpressionEvaluator;
        private ExpressionEvaluator _recipientExpressionEvaluator;
        /// <summary>
        /// Set after the first successful Init of an add-in manager so later managers skip the
        /// web-based initialisation; it stays false after a WebException, so the next call retries.
        /// </summary>
        private Boolean _addinManagerInitialized;
        private Boolean _createManifest;
        private ShippingListType _createShippingList;
        #endregion

        #region Properties

        #region Private
        /// <summary>
        /// Created lazily from JobHandle on first access, so the object can be constructed before
        /// it is attached to a job.
        /// </summary>
        private ListLabel Parent
        {
            get
            {
                if (_parent == null)
                {
                    _parent = new ListLabel(this.JobHandle);
                    _ownsParent = true;
                }
                return _parent;
            }
        }

        /// <summary>
        /// Sender and recipient get separate evaluators built on the same Parent; both are created
        /// only when first needed and released in Dispose.
        /// </summary>
        private ExpressionEvaluator SenderExpressionEvaluator
        {
            get
            {
                if (_senderExpressionEvaluator == null)
                {
                    _senderExpressionEvaluator = new ExpressionEvaluator(Parent);
                }
                return _senderExpressionEvaluator;
            }
        }

        private ExpressionEvaluator RecipientExpressionEvaluator
        {
            get
            {
                if (_recipientExpressionEvaluator == null)
                {
                    _recipientExpressionEvaluator = new ExpressionEvaluator(Parent);
                }
                return _recipientExpressionEvaluator;
            }
        }

        private new String ObjectName
        {
            get { return base.ObjectName; }
            set { base.ObjectName = value; }
        }

        private new string Description
        {
            get { return base.Description; }
            set { base.Description = value; }
        }

        private new string TooltipDescription
        {
            get { return base.TooltipDescription; }
            set { base.TooltipDescription = value; }
        }
        #endregion

        #region Public

        public Boolean CreateManifest
        {
            get { return _createManifest; }
            set { _createManifest = value; }
        }

        public ShippingListType CreateShippingList
        {
            get { return _createShippingList; }
            set { _createShippingList = value; }
        }
        #endregion

        #endregion

        #region Methods

        #region Private

        /// <summary>
        /// Wir laden jetzt schon beim Einfügen in ListLabel die Produkte des konfigurierten Kontos. Falls das Laden
        /// fehlschlägt, dann evtl. deswegen, weil nur ältere TLS-Versionen unterstützt werden. Daher versuchen wir,
        /// zumindest die neueren Versionen explizit anzufordern (dabei den Code so schreiben, dass er auch auf älterem
        /// Framework kompilierbar bleibt.
        /// </summary>
        public static void TryEnableModernTlsSupport()
        {
            // The check asks whether the running framework's SecurityProtocolType defines the TLS
            // 1.2 value; only then are the three flags OR-ed into the current protocols, keeping
            // any already enabled, and without a compile-time reference to newer enum members.
            const int Tls12Flag = 0x0c00;
            const int Tls11Flag = 0x0300;
            const int Tls1Flag = 0x00c0;
            if (Enum.IsDefined(typeof(SecurityProtocolType), Tls12Flag)) // Diese Definition gibt's erst seit .NET 4.5.1 oder 4.6 -> ohne #if geht's auf älteren Frameworks nicht
            {
                ServicePointManager.SecurityProtocol |= (SecurityProtocolType)(Tls12Flag | Tls11Flag | Tls1Flag);
            }
        }
        #endregion

        #region Public

        public EPortoObject(ListLabel parent, string partnerId, string keyPhase, string signatureKey, string eulaText = null, string eulaRegKey = null)
        {
            // Runs before any product loading, so the protocol flags are in place for the first
            // web request.
            TryEnableModernTlsSupport();

            this.ObjectName = "InternetmarkeObject";
            this.Description = "Internetmarke";
            this.TooltipDescription = "Eine Internetmarke der Deutschen Post AG einfügen.";
            this.Icon = Resources.internetmarke;

            // Default property values: empty address expressions and zero IDs, which
            // GenerateFrankingObject later reads back with Convert.ToInt32 and ToString.
            this.ObjectProperties.Add("RecipientAddress", string.Empty);
            this.ObjectProperties.Add("SenderAddress", string.Empty);
            this.ObjectProperties.Add("ProductId", 0);
            this.ObjectProperties.Add("PplId", 0);
            this.ObjectProperties.Add("RecipientCountryId", 0);

            // Each credential is optional; a non-null value is both stored as an object property
            // and pushed into the shared User singleton, while null leaves the property out
            // entirely.
            if (partnerId != null)
            {
                this.ObjectProperties.Add("PartnerId", partnerId);
                User.Instance.PartnerId = partnerId;
            }
            if (keyPhase != null)
            {
                this.ObjectProperties.Add("KeyPhase", keyPhase);
                User.Instance.KeyPhase = keyPhase;
            }
            if (signatureKey != null)
            {
                this.ObjectProperties.Add("Signaturschluessel", signatureKey);
                User.Instance.Signaturschluessel = signatureKey;
            }
            if (eulaText != null)
            {
                this.ObjectProperties.Add("EulaText", eulaText);
                User.Instance.EulaText = eulaText;
            }
            if (eulaRegKey != null)
            {
                this.ObjectProperties.Add("EulaRegKey", eulaRegKey);
                User.Instance.EulaRegKey = eulaRegKey;
            }

            _addinManagerInitialized = false;
        }

        /// <summary>
        /// Passes null for every credential, so such an object relies on values supplied later
        /// through OnSetOptionString.
        /// </summary>
        public EPortoObject() : this(null, null, null, null)
        {
        }

        /// <summary>
        /// Copies the manager's current franking back into the properties. With no franking nothing
        /// changes; without a product, ProductId and PplId keep their old values; a missing country
        /// stores 0 and a missing sender stores an empty string.
        /// </summary>
        private void ChangeObjectProperties(EPortoAddinManager _addinManager)
        {
            if (_addinManager.Franking != null)
            {
                if (_addinManager.Franking.Product != null)
                {
                    ObjectProperties["ProductId"] = _addinManager.Franking.Product.Id;
                    ObjectProperties["PplId"] = _addinManager.Franking.Product.PplId;
                }

                ObjectProperties["RecipientAddress"] = _addinManager.Franking.Recipient.AddressCombined;
                ObjectProperties["RecipientCountryId"] = (_addinManager.Franking.Recipient.Country != null) ? _addinManager.Franking.Recipient.Country.Id : 0;
                ObjectProperties["SenderAddress"] = (_addinManager.Franking.Sender != null) ? _addinManager.Franking.Sender.AddressCombined : string.Empty;
            }
        }

        /// <summary>
        /// Adds the XAML GUI manager and the ListLabel parent on top of AddInManagerInstance; used
        /// by the edit and draw paths, which need dialogs or rendering.
        /// </summary>
        private EPortoAddinManager GetAddInManager()
        {
            EPortoAddinManager _addinManager = AddInManagerInstance();
            if (_addinManager == null) return null;

            _addinManager.GuiManager = new EPortoGui.GuiManagerListLabel(GuiType.Xaml);
            _addinManager.ListLabelParent = Parent;

            return _addinManager;
        }

        /// <summary>
        /// Builds a new manager on each call and copies the manifest and shipping-list settings
        /// into it. Returns null when Init throws a WebException, which callers treat as "no
        /// service available".
        /// </summary>
        private EPortoAddinManager AddInManagerInstance()
        {
            EPortoAddinManager _addinManager = new EPortoAddinManager();
            if (_addinManager == null)
                return null;

            _addinManager.AddInInstance = this;
            _addinManager.CreateManifest = CreateManifest;
            _addinManager.CreateShippingList = CreateShippingList;

            // Subscribing here lets checkout results from any manager built by this object reach
            // CheckoutShoppingCartFinished.
            _addinManager.CheckoutShoppingCartFinished += _addinManager_CheckoutShoppingCartFinished;

            if (!_addinManagerInitialized)
            {
                try
                {
                    _addinManager.Init();
                }//Initialize Parameters
                catch (WebException)
                {
                    return null;
                }                
                _addinManagerInitialized = true;
            }
            return _addinManager;
        }

        public event CheckoutShoppingCartFinishedEventHandler CheckoutShoppingCartFinished;


        private void _addinManager_CheckoutShoppingCartFinished(object sender, CheckoutShoppingCartFinishedEventArgs e)
        {
            // Wraps the manager's arguments with the parent's design flag and this object's export
            // format so subscribers know the context of the checkout.
            var cscfe = new CheckoutShoppingCartFinishedEventArgs(e, Parent.IsDesigning, this.ExportFormat);
            // The handler is read into a local once, so the null check and the call use the same
            // delegate.
            CheckoutShoppingCartFinishedEventHandler handler = CheckoutShoppingCartFinished;
            if (handler != null)
            {
                handler(this, cscfe);
            }
        }
        #endregion

        #region Overrides
        protected override void OnCreateDesignerObject(CreateDesignerObjectEventArgs e)
        {
            // Unlike GetAddInManager, no GUI manager is set here. If the service cannot be
            // reached, the object is inserted with its default properties.
            EPortoAddinManager _addinManager = AddInManagerInstance();
            if (_addinManager == null) { return; }

            if(_addinManager.State == null) { _addinManager.State = new DefaultState( _addinManager); }
            _addinManager.ListLabelParent = Parent;//custom property of ListLabelObject -> could be used in addin to access ListLabel core methods

            // The insert workflow fills the manager's franking; its result is then saved into the
            // properties so later events can rebuild it.
            _addinManager.EPortoInsert();
            ChangeObjectProperties(_addinManager);
        }

        protected override void OnEditDesignerObject(EditDesignerObjectEventArgs e)
        {
            Log.Info();
            // Edit rebuilds the franking from the properties, shows the property dialog, and
            // persists changes only on Ok. ChangeObjectProperties runs in both cases, so a
            // cancelled dialog writes back the values just loaded.
            EPortoAddinManager _addinManager = GetAddInManager();
            if(_addinManager != null)
            {
                FrankingObjectFromProperties(_addinManager);
                if (_addinManager.DialogManager.ShowEPostageProperty(_addinManager.Franking, this.Parent, false) == DialogResponse.Ok)
                {
                    _addinManager.EPortoManager.Update(_addinManager.Franking);
                }
                ChangeObjectProperties(_addinManager);
            }
            base.OnEditDesignerObject(e);
        }

        protected override void OnDrawDesignerObject(DrawDesignerObjectEventArgs e)
        {
            // Target size is fixed at 90000 by 45000 in the CM conversion unit, converted to the
            // parent's unit for this Graphics, anchored at the clip rectangle's top-left corner.
            var _target = new Rectangle(e.ClipRectangle.Left, e.ClipRectangle.Top, (int)CoordinateHelper.ConvertUnit(90000, CoordinateHelper.ConversionUnit.CM, this.Parent.Unit, e.Graphics), (int)CoordinateHelper.ConvertUnit(45000, CoordinateHelper.ConversionUnit.CM, this.Parent.Unit, e.Graphics));

            EPortoAddinManager _addinManager = GetAddInManager();
            if (_addinManager == null)
            {
                // Without a manager (failed Init) the element shows an error text instead of an
                // image.
                e.Graphics.DrawString(ResourcesProvider.MessageStore.Get("WS_COMMUNICATION_EXCEPTION"), new Font("Arial", 152.4f), new SolidBrush(Color.Black), e.ClipRectangle);
                return;
            }

            try
            {

            if (e.IsDesignMode)
            {
                    // In design mode the state is reset to DefaultState and the franking image is
                    // regenerated on every draw from the current properties, so the designer
                    // always shows the latest settings.
                    if (!(_addinManager.State is DefaultState)) _addinManager.State = new DefaultState(_addinManager);
                    _addinManager.EPortoManager.LastImage = GenerateFrankingImage(_addinManager);
                    if (_addinManager.EPortoManager.LastImage != null)
                        e.Graphics.DrawImage(_addinManager.EPortoManager.LastImage, _target);
                
            }
            else
            {
                //Hack damit erste Seite nicht aus diversen Gründen nicht gedruckt wird
                if (this.ExportFormat == "PRV" && IsDesigning())
                {
                    // Draws only the preview image here, without entering the print state.
                    DrawPreviewImage(e, _target, _addinManager);
                    return;
                }

                // Pages outside the chosen print range draw nothing and never reach the print
                // state.
                if (this.PageIsOutOfPrintingRange)
                {
                    return;
                }
                FrankingObjectFromProperties(_addinManager);
                // A fresh InsertedState is set before each Print, so each printed page runs the
                // print logic from the same starting state.
                _addinManager.State = new InsertedState(_addinManager);
                var printResult = _addinManager.State.Print();
                // Any of these three cancellations stops the whole ListLabel print job, not just
                // this element.
                if (printResult == PrintResult.CheckoutConfirmationCanceled || printResult == PrintResult.ShippingListConfirmationCanceled || printResult == PrintResult.NotEulaConfirmed)
                {
                    //wenn abgebrochen wird -> abort
                    Parent.Core.LlPrintAbort();
                    return;
                }
                if (_addinManager.EPortoManager.LastImage != null)
                {
                    e.Graphics.DrawImage(_addinManager.EPortoManager.LastImage, _target);                
                }
                else
                {
                    // Falls back to the preview image when printing produced no image.
                    DrawPreviewImage(e, _target, _addinManager);
                }
            }
            }
            catch (SoapException ex)
            {
                // Service errors raised during drawing are rendered as text in the clip rectangle
                // rather than propagated to ListLabel.
                e.Graphics.DrawString(ex.Message, new Font("Arial", 152.4f), new SolidBrush(Color.Black), e.ClipRectangle);
                return;
            }
        }

        private void DrawPreviewImage(DrawDesignerObjectEventArgs e, Rectangle clipRectangle, EPortoAddinManager _addinManager)
        {
            var image = GenerateFrankingImage(_addinManager);
            if (image != null)
            {
                e.Graphics.DrawImage(image, clipRectangle);
            }
        }

        protected override void OnPostCloneDesignerObject(PostCloneDesignerObjectEventArgs e)
        {
            base.OnPostCloneDesignerObject(e);
        }
        /// <summary>
        /// Resets the per-print flags in the shared User singleton at the start of each print job,
        /// so confirmations from an earlier print are not reused.
        /// </summary>
        protected override void OnPrintStartDesignerObject(EventArgs e)
        {
            base.OnPrintStartDesignerObject(e);
            User.Instance.AcceptAllPayments = false;
            User.Instance.PrintDialogResponse = null;
            User.Instance.IsTheSamePrint = false;
        }
        protected override void OnSetOptionString(SetOptionStringEventArgs e)
        {
            base.OnSetOptionString(e);
            // Lets the host set credentials after construction; each recognised option updates
            // both the object property and the User singleton, and any other option is ignored
            // here.
            switch (e.Option)
            {
                case "Internetmarke.PartnerId":
                    ObjectProperties["PartnerId"] = e.Text;
                    User.Instance.PartnerId = e.Text;
                    break;
                case "Internetmarke.KeyPhase":
                    ObjectProperties["KeyPhase"] = e.Text;
                    User.Instance.KeyPhase = e.Text;
                    break;
                case "Internetmarke.SignatureKey":
                    ObjectProperties["Signaturschluessel"] = e.Text;
                    User.Instance.Signaturschluessel = e.Text;
                    break;
                case "Internetmarke.AcceptEulaRegKey":
                    ObjectProperties["EulaRegKey"] = e.Text;
                    User.Instance.EulaRegKey = e.Text;
                    break;
                case "Internetmarke.EulaText":
                    ObjectProperties["EulaText"] = e.Text;
                    User.Instance.EulaText = e.Text;
                    break;                
            }
        }

        /// <summary>
        /// Replaces the manager's Franking with a new object filled from the properties; used
        /// before editing and before printing.
        /// </summary>
        private void FrankingObjectFromProperties(EPortoAddinManager _addinManager)
        {
            _addinManager.Franking = _addinManager.CreateFrankingObject();
            var fo = _addinManager.Franking as FrankingObject;
            GenerateFrankingObject(_addinManager, fo);
        }

        /// <summary>
        /// Builds a separate franking object without touching the manager's Franking and renders it
        /// through the concrete EPortoManager's printer; returns whatever PrintFranking returns,
        /// which callers check for null.
        /// </summary>
        private System.Drawing.Image GenerateFrankingImage(AddInManager _addinManager)
        {
            FrankingObject fo = _addinManager.CreateFrankingObject() as FrankingObject;
            GenerateFrankingObject(_addinManager, fo);
            return ((EPortoAddIn.EPorto.EPortoManager)_addinManager.EPortoManager).EPortoPrinter.PrintFranking(fo);
        }

        private void GenerateFrankingObject(AddInManager _addinManager, FrankingObject obj)
        {

            // Product lookup uses ProductId; with the default 0 the result may be null, in which
            // case no preview image is set.
            ProductStore productStore = new ProductStore();
            
            obj.Product = productStore.GetProduct(Convert.ToInt32(this.ObjectProperties["ProductId"]));

            if (obj.Product != null)
            {
                obj.FrankingImage = _addinManager.GetPreviewImage(obj.Product.PplId);
            }

            obj.Sender = new Address();
            obj.Sender.AddressCombined = this.ObjectProperties["SenderAddress"].ToString();

            // The raw expression is always kept; the evaluated address is computed only for a
            // non-empty expression.
            if (!string.IsNullOrEmpty(this.ObjectProperties["SenderAddress"].ToString()))
            {
                // When new expressions are disabled, the sequence space, plus, quote, line break,
                // quote, plus, space is collapsed to a bare line break before evaluation, so a
                // stored expression like Name + "<line break>" + Street becomes Name<line
                // break>Street.
                obj.Sender.AddressCombinedEvaluated = SenderExpressionEvaluator.Evaluate((Parent.NewExpressions == LlNewExpressions.Disabled) 
                    ? this.ObjectProperties["SenderAddress"].ToString().Replace(" + \"\r\n\" + ", "\r\n")
                    : this.ObjectProperties["SenderAddress"].ToString()).ToString();
            }

            obj.Recipient = new Address();
            obj.Recipient.AddressCombined = this.ObjectProperties["RecipientAddress"].ToString();
            if (!string.IsNullOrEmpty(this.ObjectProperties["RecipientAddress"].ToString()))
            {
                obj.Recipient.AddressCombinedEvaluated = RecipientExpressionEvaluator.Evaluate((Parent.NewExpressions == LlNewExpressions.Disabled)
                    ? this.ObjectProperties["RecipientAddress"].ToString().Replace(" + \"\r\n\" + ", "\r\n")
                    : this.ObjectProperties["RecipientAddress"].ToString()).ToString();
            }

            CountryStore countryStore = new CountryStore();
            // The recipient country is resolved from RecipientCountryId, which stays 0 until
            // ChangeObjectProperties stores a real country.
            obj.Recipient.Country = countryStore.GetCountryById(Convert.ToInt32(this.ObjectProperties["RecipientCountryId"]));
        }

        /// <summary>
        /// Returns true when any top-level window whose class name is "L&amp;LFrame" followed by
        /// the ListLabel core major version belongs to the current process; FindWindowEx is called
        /// repeatedly with the previous handle to walk all matching windows.
        /// </summary>
        private static bool IsDesigning()
        {
            uint pid;
            string formatString = string.Format("L&LFrame{0}", LlCore.LlGetVersion(LlVersion.CoreMajor));
            IntPtr hWnd = IntPtr.Zero;
            while ((hWnd = FindWindowEx(IntPtr.Zero, hWnd, formatString, null)) != IntPtr.Zero)
            {
                GetWindowThreadProcessId(hWnd, out pid);
                if (Process.GetCurrentProcess().Id == pid) return true;
            }
            return false;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (_senderExpressionEvaluator != null)
                {
                    _senderExpressionEvaluator.Dispose();
                }
                if (_recipientExpressionEvaluator != null)
                {
                    _recipientExpressionEvaluator.Dispose();
                }
                // Only a parent created by the Parent getter is disposed here; a parent owned
                // elsewhere is left alone.
                if(_ownsParent)
                {
                    _parent.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
