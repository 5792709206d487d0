namespace EPortoComm.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("svcutil", "3.0.4506.2152"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class AuthenticateUserResponseType
    {
        private string userTokenField;
        private int walletBalanceField;
        private bool showTermsAndConditionsField;

        [XmlElement(Order=0)]
        public string userToken
        {
            get
            {
                return this.userTokenField;
            }
            set
            {
                this.userTokenField = value;
            }
        }

        [XmlElement(Order=1)]
        public int walletBalance
        {
            get
            {
                return this.walletBalanceField;
            }
            set
            {
                this.walletBalanceField = value;
            }
        }

        [XmlElement(Order=2)]
        public bool showTermsAndConditions
        {
            get
            {
                return this.showTermsAndConditionsField;
            }
            set
            {
                this.showTermsAndConditionsField = value;
            }
        }
    }
}
