namespace EPortoComm.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("svcutil", "3.0.4506.2152"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class ShoppingCartResponseType
    {
        private string linkField;
        private string manifestLinkField;
        private int walletBallanceField;
        private ShoppingCart shoppingCartField;

        [XmlElement(Order=0)]
        public string link
        {
            get
            {
                return this.linkField;
            }
            set
            {
                this.linkField = value;
            }
        }

        [XmlElement(Order=1)]
        public string manifestLink
        {
            get
            {
                return this.manifestLinkField;
            }
            set
            {
                this.manifestLinkField = value;
            }
        }

        [XmlElement(Order=2)]
        public int walletBallance
        {
            get
            {
                return this.walletBallanceField;
            }
            set
            {
                this.walletBallanceField = value;
            }
        }

        [XmlElement(Order=3)]
        public ShoppingCart shoppingCart
        {
            get
            {
                return this.shoppingCartField;
            }
            set
            {
                this.shoppingCartField = value;
            }
        }
    }
}
