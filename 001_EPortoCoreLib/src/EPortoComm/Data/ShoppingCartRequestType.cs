namespace EPortoComm.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("svcutil", "3.0.4506.2152"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class ShoppingCartRequestType
    {
        private string userTokenField;
        private string shopOrderIdField;
        private int pplField;
        private ShoppingCartPosition[] positionsField;
        private int totalField;
        private bool createManifestField;
        private bool createManifestFieldSpecified;
        private evrilix.ListLabel25.Internetmarke.EPortoComm.Enums.ShippingList createShippingListField;
        private bool createShippingListFieldSpecified;

        [XmlElement(Order=5)]
        public bool createManifest
        {
            get
            {
                return this.createManifestField;
            }
            set
            {
                this.createManifestField = value;
            }
        }

        [XmlIgnore]
        public bool createManifestSpecified
        {
            get
            {
                return this.createManifestFieldSpecified;
            }
            set
            {
                this.createManifestFieldSpecified = value;
            }
        }

        [XmlElement(Order=6)]
        public evrilix.ListLabel25.Internetmarke.EPortoComm.Enums.ShippingList createShippingList
        {
            get
            {
                return this.createShippingListField;
            }
            set
            {
                this.createShippingListField = value;
            }
        }

        [XmlIgnore]
        public bool createShippingListSpecified
        {
            get
            {
                return this.createShippingListFieldSpecified;
            }
            set
            {
                this.createShippingListFieldSpecified = value;
            }
        }

        [XmlElement(Order=2)]
        public int ppl
        {
            get
            {
                return this.pplField;
            }
            set
            {
                this.pplField = value;
            }
        }

        [XmlElement("positions", Order=3)]
        public ShoppingCartPosition[] positions
        {
            get
            {
                return this.positionsField;
            }
            set
            {
                this.positionsField = value;
            }
        }

        [XmlElement(Order=1)]
        public string shopOrderId
        {
            get
            {
                return this.shopOrderIdField;
            }
            set
            {
                this.shopOrderIdField = value;
            }
        }

        [XmlElement(Order=4)]
        public int total
        {
            get
            {
                return this.totalField;
            }
            set
            {
                this.totalField = value;
            }
        }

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
    }
}
