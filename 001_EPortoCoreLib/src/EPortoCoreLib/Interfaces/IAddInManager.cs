/*
 * Contract for the add-in's central manager. It extends IAddInContext with the dialog manager, the
 * document helper and the franking manager, plus handlers for document, mail merge and ribbon
 * events. The franking states hold it as their context. They read Franking and ShoppingCart, open
 * dialogs through DialogManager, embed or update frankings through EPortoManager and assign State
 * to switch states. After a purchase they call OnCheckoutShoppingCartFinished. CreateManifest and
 * CreateShippingList are sent along with each cart checkout.
 */
using evrilix.ListLabel19;
using evrilix.ListLabel25.Internetmarke;
using EPortoCoreLib.Enums;
using System.Windows.Data;

namespace EPortoCoreLib.Interfaces
{
    public interface IAddInManager : IAddInContext
    {
        #region methods

        void RegisterEvents();

        void OpenMailMergeFieldMappingDialog();

        void LoadMailMergeDataSource();

        IFrankingObject CreateFrankingObject();

        void RefreshEPortoElements();

        void PrintDocument();

        void AuthenticateUser();

        void RefreshUI();

        void Release();

        void ResetContext();

        void OnQuit();

        /// <summary>
        /// Handlers with an out flag report back whether the calling action, such as the merge, the
        /// print or the default double-click, should be cancelled.
        /// </summary>
        void OnMailMergeWizardStateChange(out bool cancelMailMerge);

        void OnMailMergeAfterMerge(object doc, object docResult);

        void OnDocumentBeforePrint(object doc, out bool cancel);

        void OnDocumentChange();

        void OnDocumentOpen(object document);

        void OnMailMergeDataSourceLoad();

        void OnWindowBeforeDoubleClick(out bool cancelDefaultAction);

        void OnDocumentBeforeSave();

        string OnGetScreentip(string ribbonId);

        string OnGetSupertip(string ribbonId);

        IFrankingImage GetPreviewImage(int pplId);

        void OnCheckoutShoppingCartFinished(CheckoutShoppingCartFinishedEventArgs e);

        #endregion

        #region properties

        IAddInContext AddInContext { get; set; }

        IDocumentHelper DocumentHelper { get; }

        IDialogManager DialogManager { get; }

        IEPortoManager EPortoManager { get; }

        /// <summary>Gets or sets value indicates if a mail merge process is in progress.</summary>
        bool MailMergeInProgress { get; set; }

        IValueConverter DataSourceConverter { get; set; }

        ListLabel ListLabelParent { get; set; }

        bool CreateManifest { get; set; }

        ShippingListType CreateShippingList { get; set; }
        #endregion
    }
}
