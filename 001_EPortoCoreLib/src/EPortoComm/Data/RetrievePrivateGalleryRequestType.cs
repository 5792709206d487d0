namespace EPortoComm.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("svcutil", "3.0.4506.2152"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class RetrievePrivateGalleryRequestType
    {
        private string userTokenField;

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
