namespace EPortoComm.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("svcutil", "3.0.4506.2152"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class ImageItem
    {
        private int imageIDField;
        private string imageDescriptionField;
        private string imageSloganField;
        private MotiveLink linksField;

        [XmlElement(Order=0)]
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

        [XmlElement(Order=1)]
        public string imageDescription
        {
            get
            {
                return this.imageDescriptionField;
            }
            set
            {
                this.imageDescriptionField = value;
            }
        }

        [XmlElement(Order=2)]
        public string imageSlogan
        {
            get
            {
                return this.imageSloganField;
            }
            set
            {
                this.imageSloganField = value;
            }
        }

        [XmlElement(Order=3)]
        public MotiveLink links
        {
            get
            {
                return this.linksField;
            }
            set
            {
                this.linksField = value;
            }
        }
    }
}
