using EPortoCoreLib.Data;
using EPortoCoreLib.Dialogs;
using EPortoCoreLib.Enums;
using EPortoCoreLib.Exceptions;
using EPortoCoreLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;
using System.Xml;

namespace EPortoCoreLib.Classes.Updater
{
    /// <summary>
    /// Checks an online catalogue for application, PPL and smart updates. State lives in static
    /// fields and registry values shared by all instances.
    /// </summary>
    public class ApplicationUpdater
    {
        /// <summary>
        /// These static "newest" holders only ever move forward: each check replaces the value only
        /// with a greater entry. A result from an earlier check therefore carries over to later
        /// checks in the same process.
        /// </summary>
        private static UpdateInfo newestAppUpdate = new UpdateInfo();
        /// <summary>
        /// Gets or sets the newest app update.
        /// </summary>
        /// <value>
        /// The newest app update.
        /// </value>
        public static UpdateInfo NewestAppUpdate
        {
            get { return ApplicationUpdater.newestAppUpdate; }
            set { ApplicationUpdater.newestAppUpdate = value; }
        }

        private static UpdateInfo newestPplUpdate = new UpdateInfo();
        /// <summary>
        /// Gets or sets the newest PPL update.
        /// </summary>
        /// <value>
        /// The newest PPL update.
        /// </value>
        public static UpdateInfo NewestPplUpdate
        {
            get { return ApplicationUpdater.newestPplUpdate; }
            set { ApplicationUpdater.newestPplUpdate = value; }
        }

        private static UpdateInfo newestSmartUpdate = new UpdateInfo();
        /// <summary>
        /// Gets or sets the newest smart update.
        /// </summary>
        /// <value>
        /// The newest smart update.
        /// </value>
        public static UpdateInfo NewestSmartUpdate
        {
            get { return ApplicationUpdater.newestSmartUpdate; }
            set { ApplicationUpdater.newestSmartUpdate = value; }
        }

        /// <summary>
        /// Gets the GUID.
        /// </summary>
        /// <value>
        /// The GUID.
        /// </value>
        public static string AddInGUID
        {
            get
            {
                // A missing or empty registry GUID falls back to the all-zero GUID, and that value
                // is then used to match catalogue entries.
                string guid = registry.LoadStringAddin("GUID");
                if(String.IsNullOrEmpty(guid))
                {
                    guid = "{00000000-0000-0000-0000-000000000000}";
                }
                return guid;
            }
        }

        /// <summary>
        /// Gets the update interval.
        /// </summary>
        /// <value>
        /// The update interval.
        /// </value>
        public double UpdateInterval
        {
            // The value is in hours and is passed to AddHours. A registry value of 0 or below
            // makes every Run call check again.
            get
            {
                // Default 24 hours
                double interval = 24;

                int? regInterval = registry.LoadIntAddin("UpdateInterval");

                if(regInterval != null)
                {
                    Log.Debug(String.Format("Using ADDIN_UPDATE_INTERVAL from Registry ({0})", regInterval));
                    interval = (double)regInterval;
                }

                return interval;
            }
        }

        private static IRegistryWrapper registry = new RegistryWrapper();

        /// <summary>
        /// Gets or sets the installation date.
        /// </summary>
        /// <value>
        /// The installation date.
        /// </value>
        public static DateTime InstallationDate
        {
            get
            {
                try
                {
                    string installationTime = registry.LoadStringAddin("InstalledAt");
                    // The registry holds DateTime ticks as a decimal string. For example,
                    // "630822816000000000" is midnight of 1 January 2000.
                    DateTime installationDate = new DateTime(Convert.ToInt64(installationTime));
                    return installationDate;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Log.Error(ex);
                    // An unreadable value yields MaxValue. For LastRun this makes FirstRun false;
                    // for InstallationDate it makes FirstRun true.
                    return DateTime.MaxValue;
                }
                catch (FormatException ex)
                {
                    Log.Error(ex);
                    return DateTime.MaxValue;
                }
            }
            set
            {
                registry.SaveStringAddin("InstalledAt"
                                                        , value.Ticks.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the application version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public static string Version
        {
            get
            {
                // Reading this property also writes the default to the registry when no value is
                // stored.
                string version = registry.LoadStringAddin("Version");
                if(String.IsNullOrEmpty(version))
                {
                    // Save default version
                    version = "1.0.0.0";
                    registry.SaveStringAddin("Version", version);
                }
                return version;
            }
            set
            {
                registry.SaveStringAddin("Version", value);
            }
        }

        /// <summary>
        /// Gets or sets the PPL version.
        /// </summary>
        /// <value>
        /// The PPL version.
        /// </value>
        public static string PPLVersion
        {
            get
            {
                string version = registry.LoadStringAddin("PPLVersion");
                if(String.IsNullOrEmpty(version))
                {
                    // Save default PPL version
                    version = "22.0";
                    registry.SaveStringAddin("PPLVersion", version);
                }
                return version;
            }
            set
            {
                registry.SaveStringAddin("PPLVersion", value);
            }
        }

        /// <summary>
        /// Gets or sets the smart version.
        /// </summary>
        /// <value>
        /// The smart version.
        /// </value>
        public static string SmartVersion
        {
            get
            {
                string version = registry.LoadStringAddin("SmartVersion");
                if(String.IsNullOrEmpty(version))
                {
                    // Save default Smart version
                    version = "1.0.0.0";
                    registry.SaveStringAddin("SmartVersion", version);
                }
                return version;
            }
            set
            {
                registry.SaveStringAddin("SmartVersion", value);
            }
        }

        /// <summary>
        /// Gets or sets the last update request.
        /// </summary>
        /// <value>
        /// The last update request.
        /// </value>
        public static DateTime LastUpdateRequest
        {
            get
            {
                // The setter stores ticks as a string, so LoadDateTimeAddin must parse the same
                // format.
                return registry.LoadDateTimeAddin("LastUpdate");
            }
            set
            {
                // Save current date time as string
                registry.SaveStringAddin("LastUpdate"
                                            , value.Ticks.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the last run.
        /// </summary>
        /// <value>
        /// The last run.
        /// </value>
        public static DateTime LastRun
        {
            get
            {
                try
                {
                    string lastRun = registry.LoadStringAddin("LastRun");
                    // A null registry value converts to 0 ticks, which is DateTime.MinValue, not a
                    // FormatException.
                    DateTime lastRunDate = new DateTime(Convert.ToInt64(lastRun));
                    return lastRunDate;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Log.Error(ex);
                    return DateTime.MaxValue;
                }
                catch (FormatException ex)
                {
                    Log.Error(ex);
                    return DateTime.MaxValue;
                }
            }
            set
            {
                registry.SaveStringAddin("LastRun"
                                                        , value.Ticks.ToString());
            }
        }

        /// <summary>
        /// Gets the first run state.
        /// </summary>
        /// <value>
        /// The first run.
        /// </value>
        public static bool FirstRun
        {
            // The getter has a side effect: every read stamps LastRun with the current time. Only
            // the first read after installation can return true, so read it once and keep the
            // result.
            get
            {
                // Get the first run state
                bool firstRun = LastRun <= InstallationDate;

                // Update last run whenever it is requested
                LastRun = DateTime.Now;

                return firstRun;
            }
        }
        
        
        /// <summary>
        /// Checks for a PPL update once the update interval has elapsed.
        /// </summary>
        public void Run()
        {
            Log.Info("ApplicationUpdater.Run");

            // Check update interval
            DateTime now = DateTime.Now;
            // For example, a last request at 08:00 and an interval of 24 give a next check at
            // 08:00 the following day.
            DateTime nextUpdate = LastUpdateRequest.AddHours(UpdateInterval);
            if (nextUpdate < now)
            {
                try
                {
                    // Update Ppl if enabled
                    if (User.Instance.UpdatePpl)
                    {
                        // The timestamp is saved only after UpdatePPL returns. UpdatePPL handles
                        // UpdateFailedException itself, so a failed check still counts as a
                        // request. Any other exception skips the save.
                        UpdatePPL(null);
                        // Save update request date
                        ApplicationUpdater.LastUpdateRequest = now;
                    }
                }
                catch(System.Threading.ThreadStateException ex)
                {
                    Log.Error(ex);
                }
            }
            else
            {
                Log.Debug("Next update: " + nextUpdate.ToString());
            }
        }

        /// <summary>
        /// Checks for a PPL update and shows the notification dialog.
        /// </summary>
        internal void UpdatePPL(object state)
        {
            Log.Info("ApplicationUpdater.UpdatePPL");

            try
            {
                if (IsPPLUpdateAvailable(AddInGUID, ApplicationUpdater.PPLVersion))
                {
                    // Show update notification dialog
                    var dlg = new UpdateNotificationDialog(UpdateType.Ppl);

                    dlg.UpdateInfo = ApplicationUpdater.NewestPplUpdate;

                    // Center window above the active form
                    WindowInteropHelper helper = new WindowInteropHelper(dlg);
                    // The active WinForms form becomes the owner of this WPF window, so
                    // CenterOwner has something to centre on. Without an active form, the dialog
                    // has no owner.
                    helper.Owner = (System.Windows.Forms.Form.ActiveForm != null) ? System.Windows.Forms.Form.ActiveForm.Handle : IntPtr.Zero;

                    dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    // Topmost keeps the dialog above the host application, which may not be a WPF
                    // window.
                    dlg.Topmost = true;
                    dlg.ShowDialog();
                }
                else
                {
                    Log.Debug("No PPL update required");
                }
            }
            catch (UpdateFailedException ex)
            {
                Log.Error(ex);

                MessageBox.Show(ResourcesProvider.MessageStore.Get("ERROR_PPL_UPDATE_THREAD_FAILED"));
            }
        }

        /// <summary>
        /// Checks for smart updates and shows the notification dialog.
        /// </summary>
        internal void UpdateSmart()
        {
            Log.Info("ApplicationUpdater.UpdateSmart");

            try
            {
                Queue<UpdateInfo> smartUpdates = GetSmartUpdates(AddInGUID, ApplicationUpdater.SmartVersion);

                if (smartUpdates != null && smartUpdates.Count > 0)
                {
                    // Show update notification dialog
                    var dlg = new UpdateNotificationDialog(UpdateType.Smart);
                    dlg.UpdateInfoQueue = smartUpdates;

                    dlg.ShowDialog();

                }
                else
                {
                    Log.Debug("No smart update required");
                }
            }
            catch (UpdateFailedException ex)
            {
                Log.Error(ex);

                MessageBox.Show(ResourcesProvider.MessageStore.Get("ERROR_SMART_UPDATE_THREAD_FAILED"));
            }
        }

        /// <summary>
        /// Checks for an application update and shows the notification dialog.
        /// </summary>
        internal void UpdateApplication()
        {
            Log.Info("ApplicationUpdater.UpdateApplication");

            try
            {
                if (IsApplicationUpdateAvailable(AddInGUID, ApplicationUpdater.Version))
                {
                    // Show update notification dialog
                    var dlg = new UpdateNotificationDialog(UpdateType.Application);
                    dlg.UpdateInfo = ApplicationUpdater.NewestAppUpdate;

                    dlg.ShowDialog();
                }
                else
                {
                    Log.Debug("No application update required");
                }
            }
            catch (UpdateFailedException ex)
            {
                Log.Error(ex);

                MessageBox.Show(ResourcesProvider.MessageStore.Get("ERROR_APP_UPDATE_THREAD_FAILED"));
            }
        }

        /// <summary>
        /// Gets the update infos.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <param name="url">The URL.</param>
        /// <returns>List of updates matching the submitted GUID</returns>
        internal List<UpdateInfo> GetUpdateInfo(string guid, string url)
        {
            Log.Info(String.Format("ApplicationUpdater.GetUpdateInfo ({0})", guid));
            List<UpdateInfo> meta = new List<UpdateInfo>();

            string xmlresponse = NetHelper.GetUrlResponse(url, "GET");

            // An empty response or unparseable XML returns an empty list, which callers treat as
            // "no update".
            if (!String.IsNullOrEmpty(xmlresponse))
            {
                XmlDocument doc = XMLHelper.GetXmlDocumentFromString(xmlresponse);
                if (doc != null)
                {
                    XmlElement xe = doc.DocumentElement;

                    foreach (XmlElement el in xe.GetElementsByTagName("app"))
                    {
                        // This throws NullReferenceException if an app element has no id
                        // attribute, and again for li entries lacking a version or updateLink
                        // child.
                        if (guid.Equals(el.Attributes["id"].Value))
                        {
                            foreach (XmlElement li in el.GetElementsByTagName("li"))
                            {
                                UpdateInfo info = new UpdateInfo(
                                                    li["version"].InnerText,
                                                    li["updateLink"].InnerText
                                                );
                                meta.Add(info);
                            }
                        }
                    }
                }
                else 
                {
                    Log.Warn("Could not get update infos; xml document is null");
                }
            }
            else 
            {
                Log.Warn("Could not get update infos; xml response is empty");
            }
            return meta;
        }


        internal bool IsApplicationUpdateAvailable(string guid, string version)
        {
            Log.Info("ApplicationUpdater.IsApplicationUpdateAvailable");
            bool isUpdateAvailable = false;
            
            List<UpdateInfo> meta = GetUpdateInfo(
                                        guid, 
                                        ResourcesProvider.ServiceConfigurationStore.ServiceConfiguration.ApplicationUpdateUrl);
            
            Log.Debug(String.Format("{0} application updates found for {1}", meta.Count, guid));
            foreach (UpdateInfo info in meta)
            {
                // Update alternative current newest update
                if (NewestAppUpdate < info)
                {
                    NewestAppUpdate = info;
                }
            }

            // Check for newer updates
            if (NewestAppUpdate > version)
            {
                // We have a newer version
                isUpdateAvailable = true;
            }
            return isUpdateAvailable;
        }

        /// <summary>
        /// Determines whether a PPL update is available.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <param name="version">The PPL version.</param>
        /// <returns>Available for update: true or false</returns>
        internal bool IsPPLUpdateAvailable(string guid, string version)
        {
            Log.Info("ApplicationUpdater.IsPPLUpdateAvailable");
            bool isUpdateAvailable = false;
            
            List<UpdateInfo> meta = GetUpdateInfo(
                                        guid, 
                                        ResourcesProvider.ServiceConfigurationStore.ServiceConfiguration.PplUpdateUrl);
            
            Log.Debug(String.Format("{0} ppl updates found for {1}", meta.Count, guid));
            foreach (UpdateInfo info in meta)
            {
                // Update alternative current newest update
                if (NewestPplUpdate < info)
                {
                    NewestPplUpdate = info;
                }
            }

            // Check for newer updates
            if (NewestPplUpdate > version)
            {
                // We have a newer version
                isUpdateAvailable = true;
            }
            return isUpdateAvailable;
        }

        /// <summary>
        /// Determines whether a smart update is available.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <param name="version">The smart version.</param>
        /// <returns>Available for update: true or false</returns>
        internal bool IsSmartUpdateAvailable(string guid, string version)
        {
            Log.Info("ApplicationUpdater.IsSmartUpdateAvailable");
            bool isUpdateAvailable = false;
            
            List<UpdateInfo> meta = GetUpdateInfo(
                                        guid, 
                                        ResourcesProvider.ServiceConfigurationStore.ServiceConfiguration.SmartUpdateUrl);

            Log.Debug(String.Format("{0} smart updates found for {1}", meta.Count, guid));
            foreach (UpdateInfo info in meta)
            {
                // Update alternative current newest update
                if (NewestSmartUpdate < info)
                {
                    NewestSmartUpdate = info;
                }
            }

            // Check for newer updates
            if (NewestSmartUpdate > version)
            {
                // We have a newer version
                isUpdateAvailable = true;
            }
            else
            {
                Log.Debug("No smart update required");
            }
            return isUpdateAvailable;
        }

        /// <summary>
        /// Gets the smart updates.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <param name="version">The smart version.</param>
        /// <returns>List of updates matching the submitted GUID</returns>
        internal Queue<UpdateInfo> GetSmartUpdates(string guid, string version)
        {
            Queue<UpdateInfo> updates = new Queue<UpdateInfo>();

            List<UpdateInfo> meta = GetUpdateInfo(guid, ResourcesProvider.ServiceConfigurationStore.ServiceConfiguration.SmartUpdateUrl);
            Log.Debug(String.Format("{0} smart updates found for {1}", meta.Count, guid));
            foreach (UpdateInfo info in meta)
            {
                // Every entry newer than the installed version is queued, not only the newest, and
                // they stay in catalogue order.
                if (info > version)
                {
                    // We have a newer version
                    updates.Enqueue(info);
                }
            }
            return updates;
        }
    }
}
