/*
 * Shows a notice that an application, Ppl or Smart update is available and runs that update when
 * the user clicks the update button. The update type has to be known before Init runs, because
 * Init picks the message text, the update button label and the progress maximum from it. The
 * parameterless constructor therefore leaves UpdateType at its enum default. Before the click, a
 * caller must supply UpdateInfo for the application and Ppl paths, or fill UpdateInfoQueue for the
 * Smart path. Progress comes from enumerating the integers yielded by the importers, and each
 * successful step stores the installed version in the registry through RegistryWrapper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Exceptions;
using EPortoCoreLib.Classes.Updater;
using EPortoCoreLib.Data;

namespace EPortoCoreLib.Dialogs
{
    /// <summary>
    /// Interaction logic for UpdateNotificationDialog.xaml
    /// </summary>
    public partial class UpdateNotificationDialog : Window
    {
        private Enums.UpdateType updateType;
        private UpdateInfo updateInfo;
        /// <summary>
        /// Consumed by MakeSmartUpdate, which dequeues entries, so the queue is empty after a
        /// successful run.
        /// </summary>
        private Queue<UpdateInfo> updateInfoQueue;

        
        #region getters & setters

        public Queue<UpdateInfo> UpdateInfoQueue
        {
            get { return updateInfoQueue; }
            set  { updateInfoQueue = value; }
        }
        
        public UpdateInfo UpdateInfo
        {
            get { return updateInfo; }
            set { updateInfo = value; }
        }


        public Enums.UpdateType UpdateType
        {
            get { return updateType; }
            set { updateType = value; }
        }

        public ProgressBar ProgressBar
        {
            get { return progressBar; }
        }

        /// <summary>
        /// Stored in the registry as a tick count written as a string, and read back through
        /// LoadDateTimeAddin.
        /// </summary>
        public DateTime LastUpdate
        {
            get 
            {
                return (new RegistryWrapper()).LoadDateTimeAddin("LastUpdate"); 
            }
            set
            {
                (new RegistryWrapper()).SaveStringAddin("LastUpdate", value.Ticks.ToString());
            }
        }

        #endregion

        public UpdateNotificationDialog()
        {
            this.InitializeComponent();

            Init();
        }

        public UpdateNotificationDialog(Enums.UpdateType updateType)
        {
            this.InitializeComponent();

            UpdateType = updateType;

            Init();
        }
        #region member methods
        /// <summary>
        /// Executes the smart update
        /// </summary>
        protected void MakeSmartUpdate()
        {
            Log.Info();
            PrepareGuiBeforeUpdate();

            // Each entry is dequeued before it runs, so if one fails, the entries already
            // processed have recorded their version and the failing entry is no longer in the
            // queue.
            if (UpdateInfoQueue != null && UpdateInfoQueue.Count>0 )
            {
                while (UpdateInfoQueue.Count > 0)
                {
                    UpdateInfo ui = UpdateInfoQueue.Dequeue();
                    SmartUpdate smartUpdate = new SmartUpdate(ui.UpdateLink);

                    smartUpdate.Registry = new RegistryWrapper();

                    // The bar is reset to 0 for every entry because each SmartUpdate reports its
                    // own progress from the start.
                    progressBar.Value = 0;

                    ProgressBar.Refresh();

                    // The update advances as the foreach pulls values, and each yielded integer
                    // becomes the bar value against the maximum of 7 set in Init.
                    foreach (int i in smartUpdate.ExecuteXML(true))
                    {
                        progressBar.Value = i;

                        ProgressBar.Refresh();
                    }

                    (new RegistryWrapper()).SaveStringAddin("SmartVersion", ui.Version.ToString());
                }
            }

            PrepareGuiAfterUpdate();
        }

        /// <summary>
        /// Executes the Ppl update
        /// </summary>
        protected void MakePplUpdate()
        {
            Log.Info();

            PrepareGuiBeforeUpdate();

            ProductImport pppl = new ProductImport(UpdateInfo.UpdateLink);
            pppl.Registry = new RegistryWrapper();

            // Each yielded integer becomes the bar value against the maximum of 8 set in Init for
            // Ppl updates.
            foreach (int i in pppl.Execute(true))
            {
                progressBar.Value = i;
        
                ProgressBar.Refresh();
            }

            (new RegistryWrapper()).SaveStringAddin("PPLVersion", UpdateInfo.Version.ToString());

            PrepareGuiAfterUpdate();
        }

        private void PrepareGuiAfterUpdate()
        {
            // A null cursor drops the wait cursor set in PrepareGuiBeforeUpdate and falls back to
            // the default.
            this.Cursor = null;
            btn_close.Content = "Fertig";
            btn_close.Visibility = System.Windows.Visibility.Visible;

            btn_close.Refresh();
        }

        private void PrepareGuiBeforeUpdate()
        {
            this.Cursor = Cursors.Wait;
            // Hiding both buttons keeps the user from starting a second update or closing the
            // window while an update runs.
            btn_update.Visibility = System.Windows.Visibility.Collapsed;
            btn_close.Visibility = System.Windows.Visibility.Collapsed;

            btn_close.Content = "Abbrechen";

            progressBar.Visibility = System.Windows.Visibility.Visible;
        }

        private void Init()
        {
            if (UpdateType == Enums.UpdateType.Application)
            {
                textBoxUpdateMessage.Text = ResourcesProvider.MessageStore.Get("NOTF_APPLICATION_UPDATE_AVAILABLE");
                btn_update.Content = "Herunterladen";
            }
            else if (UpdateType == Enums.UpdateType.Ppl)
            {
                textBoxUpdateMessage.Text = ResourcesProvider.MessageStore.Get("NOTF_PPL_UPDATE_AVAILABLE");
                btn_update.Content = "Installieren";

                progressBar.Maximum = 8;
            }
            else if (UpdateType == Enums.UpdateType.Smart)
            {
                textBoxUpdateMessage.Text = ResourcesProvider.MessageStore.Get("NOTF_SMART_UPDATE_AVAILABLE");
                btn_update.Content = "Installieren";

                progressBar.Maximum = 7;
            }
            else
            {
                // An unknown type only shows an error text; clicking update then simply closes the
                // window.
                textBoxUpdateMessage.Text = ResourcesProvider.MessageStore.Get("ERROR_UPDATE_NOTIFICATION_FAILED");
            }

            this.Focus();
        }
        #endregion

        #region button events
        private void btn_update_Click(object sender, RoutedEventArgs e)
        {
            bool hasException = false;

            try
            {
                // The application update is not installed here: the link is handed to
                // Process.Start and the dialog closes immediately.
                if (UpdateType == Enums.UpdateType.Application)
                {
                    System.Diagnostics.Process.Start(UpdateInfo.UpdateLink);
                    Close();
                }
                else if (UpdateType == Enums.UpdateType.Ppl)
                {
                    MakePplUpdate();
                }
                else if (UpdateType == Enums.UpdateType.Smart)
                {
                    MakeSmartUpdate();
                }
                else
                {
                    Close();
                }
            }
            catch (UpdateFailedException ex)
            {
                // Every handler logs and sets the same flag; the specific types are listed before
                // the final catch-all Exception handler.
                EPortoCoreLib.Classes.Log.Error((Exception)ex);
                hasException = true;
            }
            catch (FileNotFoundException ex)
            {
                EPortoCoreLib.Classes.Log.Error((Exception)ex);
                hasException = true;
            }
            catch (NullReferenceException ex)
            {
                EPortoCoreLib.Classes.Log.Error((Exception)ex);
                hasException = true;
            }
            catch (ArgumentNullException ex)
            {
                EPortoCoreLib.Classes.Log.Error((Exception)ex);
                hasException = true;
            }
            catch (XmlException ex)
            {
                EPortoCoreLib.Classes.Log.Error((Exception)ex);
                hasException = true;
            }
            catch (NotSupportedException ex)
            {
                EPortoCoreLib.Classes.Log.Error((Exception)ex);
                hasException = true;
            }
            catch (FormatException ex)
            {
                EPortoCoreLib.Classes.Log.Error((Exception)ex);
                hasException = true;
            }
            catch (Exception ex)
            {
                EPortoCoreLib.Classes.Log.Error(ex);
                hasException = true;
            }

            // After a failure the close button is shown again as "Abbrechen" and the wait cursor
            // is cleared. The update button stays collapsed if PrepareGuiBeforeUpdate had already
            // run.
            if (hasException)
            {
                btn_close.Content = "Abbrechen";
                btn_close.Visibility = System.Windows.Visibility.Visible;
                this.Cursor = null;

                MessageBox.Show(ResourcesProvider.MessageStore.Get("ERROR_UPDATE_PROCESS_FAILED"));
            }
        }

        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            // Only the "Später erinnern" label resets LastUpdate to DateTime.MinValue; with
            // "Fertig" or "Abbrechen" the window just closes.
            if (btn_close.Content.Equals("Später erinnern"))
            {
                LastUpdate = DateTime.MinValue;
            }

            Close();
        }
        #endregion
    }
}
