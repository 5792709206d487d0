namespace EPortoComm.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("svcutil", "3.0.4506.2152"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class Address
    {
        private string additionalField;
        private string streetField;
        private string houseNoField;
        private string zipField;
        private string cityField;
        private string countryField;

        public Address()
        {
            this.countryField = "DEU";
        }

        [XmlElement(Order=0)]
        public string additional
        {
            get
            {
                return this.additionalField;
            }
            set
            {
                this.additionalField = value;
            }
        }

        [XmlElement(Order=4)]
        public string city
        {
            get
            {
                return this.cityField;
            }
            set
            {
                this.cityField = value;
            }
        }

        [XmlElement(Order=5)]
        public string country
        {
            get
            {
                return this.countryField;
            }
            set
            {
                this.countryField = value;
            }
        }

        [XmlElement(Order=2)]
        public string houseNo
        {
            get
            {
                return this.houseNoField;
            }
            set
            {
                this.houseNoField = value;
            }
        }

        [XmlElement(Order=1)]
        public string street
        {
            get
            {
                return this.streetField;
            }
            set
            {
                this.streetField = value;
            }
        }

        [XmlElement(Order=3)]
        public string zip
        {
            get
            {
                return this.zipField;
            }
            set
            {
                this.zipField = value;
            }
        }
    }
}
