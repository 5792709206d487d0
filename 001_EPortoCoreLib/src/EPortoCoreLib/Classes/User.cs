using System;
using EPortoCoreLib.Data;
using EPortoCoreLib.Database;
using EPortoCoreLib.Enums;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// The signed-in user: the settings stored in the Users table of the database, the partner
    /// keys set by the host and the state of the current session.
    /// </summary>
    public class User
    {
        #region singleton

        private static User instance;
        private static object threadLocker = new object();

        /// <summary>
        /// Loaded on first use through UserStore for the Windows user name; the row is created
        /// when it is missing.
        /// </summary>
        public static User Instance
        {
            get
            {
                lock (threadLocker)
                {
                    if (instance == null)
                    {
                        instance = new UserStore().GetUser(Environment.UserName) ?? new User() { SystemName = Environment.UserName };
                    }
                    return instance;
                }
            }
        }

        #endregion

        #region member variables

        private Credentials credentials = new Credentials();
        private int? eulaValue;

        #endregion

        #region getter and setter methods (stored in the database)

        public int Id { get; set; }

        public string SystemName { get; set; }

        public Credentials Credentials
        {
            get { return credentials; }
            set { credentials = value; }
        }

        public bool SaveCredentials { get; set; }

        public bool UpdatePpl { get; set; } = true;

        public bool UpdateApp { get; set; } = true;

        /// <summary>
        /// Position of the franking in centimetres.
        /// </summary>
        public decimal FrankingPositionLeft { get; set; } = 2.1m;

        public decimal FrankingPositionTop { get; set; } = 5.6m;

        #endregion

        #region getter and setter methods (session)

        /// <summary>
        /// Balance of the wallet in cents, as returned by the web service.
        /// </summary>
        public int Wallet { get; set; }

        public string UserToken { get; set; }

        public bool Authenticated { get; set; }

        public bool TermsAndConditionsConfirmed { get; set; }

        public bool IsTheSamePrint { get; set; }

        public bool LoginCalceled { get; set; }

        public bool AcceptAllPayments { get; set; }

        public DialogResponse? PrintDialogResponse { get; set; }

        #endregion

        #region getter and setter methods (set by the host)

        public string PartnerId { get; set; }

        public string KeyPhase { get; set; }

        public string Signaturschluessel { get; set; }

        public string EulaText { get; set; }

        /// <summary>
        /// Name of the registry value that keeps the EULA answer.
        /// </summary>
        public string EulaRegKey { get; set; }

        /// <summary>
        /// 0: not confirmed, 1: confirmed, 2: confirmed and not to be shown again. Kept in the
        /// registry value named by EulaRegKey when the host gives one.
        /// </summary>
        public int EulaValue
        {
            get
            {
                if (!eulaValue.HasValue && !string.IsNullOrEmpty(EulaRegKey))
                {
                    eulaValue = new RegistryWrapper().LoadIntAddin(EulaRegKey);
                }
                return eulaValue ?? 0;
            }
            set
            {
                eulaValue = value;
                if (!string.IsNullOrEmpty(EulaRegKey))
                {
                    new RegistryWrapper().SaveStringAddin(EulaRegKey, value.ToString());
                }
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Writes the stored settings to the user's row.
        /// </summary>
        public void Save()
        {
            new UserStore().Save(this);
        }

        #endregion
    }
}
