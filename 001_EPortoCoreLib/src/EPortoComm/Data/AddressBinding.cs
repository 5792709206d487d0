namespace EPortoComm.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("svcutil", "3.0.4506.2152"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class AddressBinding
    {
        private NamedAddress senderField;
        private NamedAddress receiverField;

        [XmlElement(Order=0)]
        public NamedAddress sender
        {
            get
            {
                return this.senderField;
            }
            set
            {
                this.senderField = value;
            }
        }

        [XmlElement(Order=1)]
        public NamedAddress receiver
        {
            get
            {
                return this.receiverField;
            }
            set
            {
                this.receiverField = value;
            }
        }
    }
}
