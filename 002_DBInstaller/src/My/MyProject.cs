/*
 * Starts the installer through the Visual Basic application framework. Main sets the text
 * rendering default, then runs the lazily created MyApplication, whose main form is the default
 * DB_Installer instance. MyForms keeps one default instance per form and replaces it after it has
 * been disposed.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;

namespace DBInstaller.My
{
    // Das VB-Anwendungsframework: Startformular ist die Standardinstanz von DB_Installer.
    internal sealed class MyApplication : WindowsFormsApplicationBase
    {
        public MyApplication() : base(AuthenticationMode.Windows)
        {
            // Each launch starts its own process instead of handing over to a running instance.
            IsSingleInstance = false;
            EnableVisualStyles = true;
            // My settings are written back when the application exits.
            SaveMySettingsOnExit = true;
            // The application ends when the main form closes, even if other forms are still open.
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        protected override void OnCreateMainForm()
        {
            // The default instance from MyForms becomes the main form, so code that later uses
            // Forms.DB_Installer gets this same window while it is open.
            MainForm = MyProject.Forms.DB_Installer;
        }

        [STAThread]
        internal static void Main(string[] Args)
        {
            // This must run before any window is created, so it comes before Run.
            Application.SetCompatibleTextRenderingDefault(UseCompatibleTextRendering);
            MyProject.Application.Run(Args);
        }
    }

    internal static class MyProject
    {
        private static MyApplication m_Application;
        private static readonly MyForms m_Forms = new MyForms();

        internal static MyApplication Application
        {
            get
            {
                // Created on first access, with no lock.
                if (m_Application == null)
                    m_Application = new MyApplication();
                return m_Application;
            }
        }

        internal static MyForms Forms
        {
            get { return m_Forms; }
        }

        // Standardinstanzen wie in VB: beim ersten Zugriff erzeugt, nach dem Schließen neu erzeugt.
        internal sealed class MyForms
        {
            private DBInstaller.DB_Installer m_DB_Installer;
            private DBInstaller.License m_License;
            private DBInstaller.Laden m_Laden;
            private DBInstaller.Fehlschlag m_Fehlschlag;

            private static T Instanz<T>(ref T form) where T : Form, new()
            {
                // A disposed form, for example one closed after being shown modelessly, is
                // replaced by a new one, and the old form's state is lost.
                if (form == null || form.IsDisposed)
                    form = new T();
                return form;
            }

            public DBInstaller.DB_Installer DB_Installer
            {
                get { return Instanz(ref m_DB_Installer); }
            }

            public DBInstaller.License License
            {
                get { return Instanz(ref m_License); }
            }

            public DBInstaller.Laden Laden
            {
                get { return Instanz(ref m_Laden); }
            }

            public DBInstaller.Fehlschlag Fehlschlag
            {
                get { return Instanz(ref m_Fehlschlag); }
            }
        }
    }

    internal static class MySettingsProperty
    {
        internal static MySettings Settings
        {
            get { return MySettings.Default; }
        }
    }
}
