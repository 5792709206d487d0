namespace EPortoComm.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("svcutil", "4.6.1055.0"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class ShoppingCart
    {
        private string shopOrderIdField;
        private VoucherType[] voucherListField;

        [XmlElement(Order=0)]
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

        [XmlArray(Order=1), XmlArrayItem("voucher", IsNullable=false)]
        public VoucherType[] voucherList
        {
            get
            {
                return this.voucherListField;
            }
            set
            {
                this.voucherListField = value;
            }
        }
    }
}
