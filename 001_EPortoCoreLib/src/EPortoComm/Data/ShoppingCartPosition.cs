namespace EPortoComm.Data
{
    using EPortoComm.Enums;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("svcutil", "3.0.4506.2152"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class ShoppingCartPosition
    {
        private int productCodeField;
        private int imageIDField;
        private bool imageIDFieldSpecified;
        private AddressBinding addressField;
        private string additionalInfoField;
        private VoucherLayout voucherLayoutField;

        [XmlElement(Order=2)]
        public AddressBinding address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        [XmlElement(Order=3)]
        public string additionalInfo
        {
            get
            {
                return this.additionalInfoField;
            }
            set
            {
                this.additionalInfoField = value;
            }
        }

        [XmlElement(Order=1)]
        public int imageID
        {
            get
            {
                return this.imageIDField;
            }
            set
            {
                this.imageIDField = value;
            }
        }

        [XmlIgnore]
        public bool imageIDSpecified
        {
            get
            {
                return this.imageIDFieldSpecified;
            }
            set
            {
                this.imageIDFieldSpecified = value;
            }
        }

        [XmlElement(Order=0)]
        public int productCode
        {
            get
            {
                return this.productCodeField;
            }
            set
            {
                this.productCodeField = value;
            }
        }

        [XmlElement(Order=4)]
        public VoucherLayout voucherLayout
        {
            get
            {
                return this.voucherLayoutField;
            }
            set
            {
                this.voucherLayoutField = value;
            }
        }
    }
}
