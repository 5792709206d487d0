/*
 * A concrete add-in manager. Init logs the operating system and assembly version, creates the XAML
 * GUI manager that AddInManager.DialogManager depends on, and runs the application updater.
 * Checkout completion is surfaced to subscribers through the CheckoutShoppingCartFinished event.
 */
using evrilix.ListLabel25.Internetmarke;
using EPortoCoreLib.Classes;
using EPortoGui;
using EPortoGui.Enums;
using System;
using System.Reflection;

namespace EPortoAddIn
{
    public class EPortoAddinManager : AddInManager
    {
        public event EventHandler<CheckoutShoppingCartFinishedEventArgs> CheckoutShoppingCartFinished;

        public EPortoAddinManager()
        {
            Log.Info("EPortoAddinManager started...");
        }

        internal void Init()
        {
            Log.Info("Add-in connected.");
            Log.Info("Internetmarke is loaded");

            OperatingSystem os = Environment.OSVersion;
            Log.Info(string.Format("Operating System: {0}", os.VersionString));

            AssemblyName assemblyName = this.GetType().Assembly.GetName();
            Version applicationVersion = assemblyName.Version;

            Log.Info(string.Format("Application {0}, Version {1}", assemblyName.Name,
                applicationVersion.ToString()));

            // This must happen before anything reads DialogManager, which builds its dialog
            // manager from this GuiManager.
            GuiManager = new GuiManagerListLabel(GuiType.Xaml);
            Log.Info("GuiManager initialized...");


            EPortoCoreLib.Classes.Updater.ApplicationUpdater appUpdater = new EPortoCoreLib.Classes.Updater.ApplicationUpdater();
            appUpdater.Run();
        }

        public override void OnCheckoutShoppingCartFinished(CheckoutShoppingCartFinishedEventArgs e)
        {
            // The event is raised only when a handler is attached; with none, the call does
            // nothing.
            if (CheckoutShoppingCartFinished != null)
                CheckoutShoppingCartFinished(this, e);
        }

        public override void RegisterEvents()
        { }
    }
}
