/*
 * Event arguments that carry a Credentials object, i.e. username, password, wallet balance and
 * authenticated flag, to authentication handlers.
 */
using System;
using EPortoCoreLib.Data;

namespace EPortoCoreLib.Events
{
    ///<summary>
    ///Represents the event arguments for a authentication request
    ///</summary>
    public class AuthenticateEventArgs: EventArgs
    {
        #region Member variable

        /// <summary>
        /// Settable, so a handler can replace the credentials it was given.
        /// </summary>
        private Credentials credentials;
        public Credentials Credentials
        {
            get { return credentials; }
            set { credentials = value; }
        }
        #endregion

        public AuthenticateEventArgs(Credentials creds)
        {
            Credentials = creds;
        }
    }
}
