using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// List of predefined values.
    /// </summary>
    public sealed class Constants
    {
        /// <summary>
        /// The target application of the AddIn. Used for the folder name in the applcation install folder.
        /// </summary>
        public const string ADDIN_TARGET_APP = "Word";
        /// <summary>
        /// The name of the AddIn.
        /// </summary>
        public const string ADDIN_APP_NAME = "Internetmarke";
        /// <summary>
        /// Friendly name of the AddIn.
        /// </summary>
        public const string ADDIN_APP_FRIENDLY_NAME = ADDIN_APP_NAME;
        /// <summary>
        /// The description od the AddIn.
        /// </summary>
        public const string ADDIN_APP_DESCRIPTION = "Deutsche Post AG - Word " + ADDIN_APP_NAME + " AddIn";

        /// <summary>
        /// The folder suffix. Will be appended the the install directory of Word.
        /// </summary>
        public const string ADDIN_APP_PATH_SUFFIX = "Internetmarke";
        /// <summary>
        /// The registry path used to find the registry info about the Word AddIns
        /// </summary>
        public const string ADDIN_REG_KEYNAME = @"Software\Microsoft\Office\Word\Addins";

        /// <summary>
        /// The GUID of the AddIn for MS Word 2007 (Version: 12.0.4518.1014)
        /// </summary>
        public const string ADDIN_GUID_2007 = "{4033BDD8-55FE-4797-A028-647436743C3A}";

        /// <summary>
        /// The GUID of the AddIn for MS Word 2003 (Version: 11.0.8107.0)
        /// </summary>
        public const string ADDIN_GUID_2003 = "{B022FA42-0800-4E9A-B4A5-180643F53621}";

        /// <summary>
        /// The GUID of the AddIn for MS Word 2010 (Version: 14.0.5130.5003)
        /// </summary>
        public const string ADDIN_GUID_2010 = "{39B668B0-F830-43af-A237-4AEB44FF323E}";

        /// <summary>
        /// The provider name
        /// </summary>
        public const string ADDIN_PROVIDER_NAME = "Deutsche Post AG";

        /// <summary>
        /// Config folder in registry. Used for application settings.
        /// </summary>
        public const string ADDIN_CONFIG = @"Software\" + ADDIN_PROVIDER_NAME + @"\" + ADDIN_APP_FRIENDLY_NAME;

        /// <summary>
        /// The update interval of the AddIn in hours.
        /// </summary>
        public const int ADDIN_UPDATE_INTERVAL = 24;
        /// <summary>
        /// The regestry key of the application.
        /// </summary>
        public const string REG_LAST_RUN = "LastRun";
        /// <summary>
        /// These strings are the names of stored registry values. Renaming one leaves settings
        /// already written under the old name unread. Like all const fields they are copied into
        /// calling assemblies at compile time, so a change reaches those only after they are
        /// rebuilt. The concatenated constants above resolve the same way, e.g. ADDIN_CONFIG to
        /// "Software\Deutsche Post AG\Internetmarke" and LOG_MAX_FILE_SIZE to 2,097,152 bytes.
        /// </summary>
        public const string REG_INSTALLED_AT = "InstalledAt";
        public const string REG_HISTORY = "History";
        public const string REG_LAST_UPDATE = "LastUpdate";
        public const string REG_VERSION = "Version";
        public const string REG_PPL_VERSION = "PPLVersion";
        public const string REG_SMART_VERSION = "SmartVersion";
        public const string REG_GUID = "GUID";
        public const string REG_SERVICE_ENDPOINT_HTTP = "EndpointHTTP";
        public const string REG_SERVICE_ENDPOINT_HTTPS = "EndpointHTTPS";
        public const string REG_LOG_LEVEL = "LogLevel";
        public const string REG_MEASUREMENT = "Measure";
        public const string REG_ADDIN_INSTALL_PATH = "AddinInstallPath";
        public const string REG_ADDIN_DATABASE_PATH = "DBPath";
        /// <summary>
        /// Only the name of a stored value; the compiled-in ADDIN_UPDATE_INTERVAL above is a
        /// separate number of hours.
        /// </summary>
        public const string REG_ADDIN_UPDATE_INTERVAL = "UpdateInterval";
        public const string REG_APP_UPDATE_URL = "AppUpdateUrl";
        public const string REG_PPL_UPDATE_URL = "PplUpdateUrl";
        public const string REG_SMART_UPDATE_URL = "SmartUpdateUrl";
        public const string REG_IGNORE_CERTIFICATE_ERRORS = "IgnoreCertificateErrors";
        /// <summary>
        /// The three OTO names are read as separate values, one per operation, so each can differ.
        /// </summary>
        public const string REG_AUTHENTICATION_OPERATION_TIMEOUT = "AuthenticationOTO";
        public const string REG_CHECKOUT_OPERATION_TIMEOUT = "CheckoutOTO";
        public const string REG_PREVIEW_OPERATION_TIMEOUT = "PreviewOTO";

        /// <summary>
        /// The name of the database file
        /// </summary>
        public const string DB_NAME = "ePorto.sdf";

        /// <summary>
        /// The default country ID.
        /// </summary>
        public const int DB_DEFAULT_COUNTRY_ID = 1;

        /// <summary>
        /// The maximum allowed number of senders.
        /// </summary>
        public const int DB_MAX_SENDERS = 5;

        /// <summary>
        /// The maximum allowed length of a formated sender address.
        /// </summary>
        public const int CONF_MAX_SENDER_FORMAT_LENGTH = 35;

        /// <summary>
        /// The log file name.
        /// </summary>
        public const string LOG_DEFAULT_FILENAME = ADDIN_APP_NAME + ".log";

        /// <summary>
        /// The maximum allowed log file size.
        /// </summary>
        public const long LOG_MAX_FILE_SIZE = 2048 * 1024;
    }
}
