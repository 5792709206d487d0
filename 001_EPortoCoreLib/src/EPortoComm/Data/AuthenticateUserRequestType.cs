/*
 * Holds the username and password sent to authenticate a user with the web service; XmlSerializer
 * writes them as child elements in the type's V3 namespace.
 */
namespace EPortoComm.Data
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class AuthenticateUserRequestType
    {
        private string usernameField;

        private string passwordField;

        /// <summary>
        /// Order fixes the element sequence: username (0) comes before password (1), so changing
        /// either number reorders the XML that is sent.
        /// </summary>
        [XmlElement(Order=0)]
        public string username
        {
            get
            {
                return this.usernameField;
            }
            set
            {
                this.usernameField = value;
            }
        }

        [XmlElement(Order=1)]
        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }
    }
}
