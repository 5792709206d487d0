namespace EPortoComm.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("svcutil", "3.0.4506.2152"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class Name
    {
        private object itemField;

        [XmlElement("companyName", typeof(CompanyName), Order=0), XmlElement("personName", typeof(PersonName), Order=0)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
}
