namespace EPortoComm.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("svcutil", "4.6.1055.0"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class VoucherType
    {
        private string voucherIdField;
        private string trackIdField;

        [XmlElement(Order=0)]
        public string voucherId
        {
            get
            {
                return this.voucherIdField;
            }
            set
            {
                this.voucherIdField = value;
            }
        }

        [XmlElement(Order=1)]
        public string trackId
        {
            get
            {
                return this.trackIdField;
            }
            set
            {
                this.trackIdField = value;
            }
        }
    }
}
