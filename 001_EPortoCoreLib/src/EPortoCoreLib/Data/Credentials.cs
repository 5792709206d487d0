namespace EPortoCoreLib.Data
{
    ///<summary>
    ///Represents a credential data class.
    ///</summary>
    public class Credentials
    {
        #region Member variables
        /// <summary>
        /// Username and password start empty, never null.
        /// </summary>
        private string username = string.Empty;
        private string password = string.Empty;
        /// <summary>
        /// Balance is a decimal, so money amounts are not rounded the way binary floating point
        /// would round them.
        /// </summary>
        private decimal wallet;
        /// <summary>
        /// Stays false until someone sets it after a successful login.
        /// </summary>
        private bool authenticated;
        #endregion

        #region Getter and Setter methods

        /// <summary>
        /// Gets or sets the username
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        /// <summary>
        /// Gets or sets the password
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Gets or sets the wallet balance.
        /// </summary>
        public decimal Wallet
        {
            get { return wallet; }
            set { wallet = value; }
        }

        /// <summary>
        /// Gets or sets true if the login was successful, otherwise false.
        /// </summary>
        public bool Authenticated
        {
            get { return authenticated; }
            set { authenticated = value; }
        }

        #endregion

        #region CTor

        public Credentials()
        { }

        #endregion
    }
}
