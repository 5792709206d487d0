/*
 * Serves as the shared base for add-in managers. It lazily creates and caches the context, the
 * dialog manager and the EPorto manager, and it keeps franking, shopping cart and state on the
 * context object so that replacing the context swaps all three together. An insertion runs
 * RefreshEPortoElements (clear the franking and install a fresh DefaultState), then the state's
 * Insert, then RefreshUI. GuiManager must be assigned before DialogManager is first read, because
 * the dialog manager is built from it. Authentication and preview images go through EPortoComm
 * clients and the static WebServiceWrapper cache.
 */
using evrilix.ListLabel25.Internetmarke;
using evrilix.ListLabel19;
using System;
using System.Windows;
using EPortoCoreLib.Interfaces;
using EPortoGui.Classes;
using EPortoGui;
using System.Windows.Data;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Data;
using EPortoCoreLib.Enums;
using System.Drawing;
using EPortoComm;
using EPortoAddIn.Classes;
using EPortoComm.Exceptions;
using EPortoGui.Enums;
using System.Drawing.Drawing2D;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Diagnostics;
using EPortoAddIn.Classes.States.Single;
using EPortoAddIn.EPorto;

namespace EPortoAddIn
{
    /// <summary>
    /// Specific addin-manager sollen von diesem ableiten
    /// </summary>
    public abstract class AddInManager : IAddInManager, IAddInContext
    {
        private object addInInstance;
        private GuiManagerListLabel guiManager;
        private IEPortoManager ePortoManager;
        private DialogManager dialogManager;
        /// <summary>
        /// Backing field for AddInContext; ResetContext replaces it wholesale, which drops the
        /// franking, cart and state held by the old context.
        /// </summary>
        private IAddInContext addInContext;
        private ListLabel listLabelParent;
        private bool createManifest;
        private ShippingListType createShippingList;

        /// <summary>
        /// Derived managers attach their event handlers here; nothing in this class calls it.
        /// </summary>
        public abstract void RegisterEvents();

        public object AddInInstance
        {
            get { return this.addInInstance; }
            set { this.addInInstance = value; }
        }

        public GuiManagerListLabel GuiManager
        {
            get { return this.guiManager; }
            set { this.guiManager = value; }
        }

        public IAddInContext AddInContext
        {
            get
            {
                // A null field is replaced here, so reading AddInContext always yields a context;
                // assigning null only means a fresh one is created on the next read.
                if (this.addInContext == null)
                {
                    this.addInContext = new AddInContext();
                }

                return this.addInContext;
            }

            set
            {
                this.addInContext = value;
            }
        }

        public IValueConverter DataSourceConverter
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public IDialogManager DialogManager
        {
            get
            {
                if (this.dialogManager == null)
                {
                    // Built once from the GUI manager, with this manager passed in; if GuiManager
                    // is still null this line throws NullReferenceException.
                    this.dialogManager = GuiManager.DialogManager(this);
                }

                return this.dialogManager;
            }
        }

        public IDocumentHelper DocumentHelper
        {
            get { return null; }
        }

        public IEPortoManager EPortoManager
        {
            get
            {
                if (this.ePortoManager == null)
                {
                    // The position passed in comes from the current user settings; EPortoManager
                    // also reports its position from those same settings.
                    this.ePortoManager = new EPortoAddIn.EPorto.EPortoManager((float)User.Instance.FrankingPositionLeft, (float)User.Instance.FrankingPositionTop);
                }
                return this.ePortoManager;
            }
        }

        public IFrankingObject Franking
        {
            // The franking is stored on the context, not in this class, so replacing the context
            // also replaces the franking.
            get { return AddInContext.Franking; }
            set { AddInContext.Franking = value; }
        }

        public IMailMergeFrankingObject MailMergeFranking
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool MailMergeInProgress
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public IShoppingCart ShoppingCart
        {
            get
            {
                if (this.AddInContext == null)
                {
                    return null;
                }

                // A context whose cart is null gets a new ShoppingCart on first read, and that
                // cart is stored back on the context.
                if (this.AddInContext.ShoppingCart == null)
                {
                    this.AddInContext.ShoppingCart = new ShoppingCart();
                }

                return this.AddInContext.ShoppingCart;
            }

            set
            {
                this.AddInContext.ShoppingCart = value;
            }
        }

        public IAddInState State
        {
            get
            {
                if (this.AddInContext == null)
                {
                    return null;
                }
                else
                {
                    return this.AddInContext.State;
                }
            }

            set
            {
                if (this.AddInContext != null)
                {
                    this.AddInContext.State = value;
                }
                else
                {
                    EPortoCoreLib.Classes.Log.Warn("Could not assign state to context");
                }
            }
        }

        public ListLabel ListLabelParent
        {
            get { return this.listLabelParent; }
            set { this.listLabelParent = value; }
        }

        public bool CreateManifest
        {
            get { return this.createManifest; }
            set { this.createManifest = value; }
        }

        public ShippingListType CreateShippingList
        {
            get { return this.createShippingList; }
            set { this.createShippingList = value; }
        }

        public void AuthenticateUser()
        {
            Log.Info();
            // Only SoapException is caught and shown to the user as an error message; any other
            // exception from the client reaches the caller.
            try
            {
                WSClient wsClient = new EPortoComm.WSClient();
                wsClient.AuthenticateUser();
            }
            catch (SoapException se)
            {
                Log.Error(se.Message);
                Notify.ShowErrorMsgAddin(se.Message);
            }
        }

        public IFrankingObject CreateFrankingObject()
        {
            Log.Info("AddinManager.CreateFrankingObject");
            // Starts from a new franking; when the prototype.png resource loads, that image
            // becomes its placeholder, otherwise FrankingImage stays as the constructor left it.
            IFrankingObject frankingObject = new FrankingObject();

            Image prototypeImage = ResourcesProvider.GetResourceImage("prototype.png");

            if (prototypeImage != null)
            {
                FrankingImage frankingImage = new FrankingImage() { Image = prototypeImage };
                frankingObject.FrankingImage = frankingImage;
            }

            return frankingObject;
        }

        public EPortoCoreLib.Interfaces.IFrankingImage GetPreviewImage(int pplId)
        {
            Log.Info();
            // Goes through the static cache in WebServiceWrapper, so a repeat call with the same
            // pplId reuses the downloaded image; a SoapException from the service passes through
            // to the caller.
            IFrankingImage frankingImage = WebServiceWrapper.GetPreviewImage(pplId);

            if (frankingImage == null)
            {
                Log.Error("Preview image not available");
            }

            return frankingImage;
        }

        public void LoadMailMergeDataSource()
        {
            throw new NotImplementedException();
        }

        public void OnDocumentBeforePrint(object doc, out bool cancel)
        {
            throw new NotImplementedException();
        }

        public void OnDocumentBeforeSave()
        {
            throw new NotImplementedException();
        }

        public void OnDocumentChange()
        {
            throw new NotImplementedException();
        }

        public void OnDocumentOpen(object document)
        {
            throw new NotImplementedException();
        }

        public string OnGetScreentip(string ribbonId)
        {
            throw new NotImplementedException();
        }

        public string OnGetSupertip(string ribbonId)
        {
            throw new NotImplementedException();
        }

        public void OnMailMergeAfterMerge(object doc, object docResult)
        {
            throw new NotImplementedException();
        }

        public void OnMailMergeDataSourceLoad()
        {
            Log.Info();
            this.RefreshEPortoElements();

            // Order matters here: the franking and the new DefaultState are first set on the
            // current context, and when no embedded EPortos are reported, ResetContext then swaps
            // in a new context and those values leave with the old one.
            if (!EPortoManager.ExistEmbeddedEPortos)
            {
                this.ResetContext();

                Log.Debug("Setting AddressLoadedState");
            }

            this.RefreshUI();
        }

        public void OnMailMergeWizardStateChange(out bool cancelMailMerge)
        {
            throw new NotImplementedException();
        }

        public void OnQuit()
        {
            throw new NotImplementedException();
        }

        public void OnWindowBeforeDoubleClick(out bool cancelDefaultAction)
        {
            throw new NotImplementedException();
        }

        public void OpenMailMergeFieldMappingDialog()
        {
            throw new NotImplementedException();
        }

        public void PrintDocument()
        {
            Log.Info();
            // Derived classes supply the actual dialog by overriding ShowPrintDialog.
            ShowPrintDialog();
        }

        /// <summary>
        /// The base version only logs and returns -1; overrides provide the real dialog and result.
        /// </summary>
        protected virtual int ShowPrintDialog()
        {
            Log.Info("ShowPrintDialog is not implemented");
            return -1;
        }

        public void RefreshEPortoElements()
        {
            Log.Info();
            // Clearing the franking and installing a DefaultState bound to this manager gives
            // EPortoInsert a known starting state for each insertion.
            this.Franking = null;
            this.State = new DefaultState(this);
            GC.Collect();
        }

        public void RefreshUI()
        {
        }

        public void Release()
        {
            throw new NotImplementedException();
        }

        public void ResetContext()
        {
            Log.Info();
            // Franking, cart and state are all discarded in one step; the ShoppingCart getter
            // creates a cart on next read if the new context has none.
            this.AddInContext = new AddInContext();
        }

        public virtual void EPortoInsert()
        {
            Log.Info();
            RefreshEPortoElements();

            // The state object decides what Insert does, and it is the DefaultState that
            // RefreshEPortoElements has just set; RefreshUI runs afterwards whether or not a state
            // was found.
            if (this.State != null)
            {
                this.State.Insert();
            }
            else
            {
                Log.Warn("State is null");
            }

            RefreshUI();
        }

        /// <summary>
        /// Virtual so a derived manager can raise its own completion event, as EPortoAddinManager
        /// does.
        /// </summary>
        public virtual void OnCheckoutShoppingCartFinished(CheckoutShoppingCartFinishedEventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
