namespace EPortoComm.Exceptions
{
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Detail of the ShoppingCartValidationException fault of the web service. Its content is
    /// kept as raw nodes; each error in it carries an id element.
    /// </summary>
    [DebuggerStepThrough]
    [XmlSchemaProvider("ExportSchema")]
    [XmlRoot(IsNullable = false)]
    public class ShoppingCartValidationException : IXmlSerializable
    {
        private static XmlQualifiedName typeName = new XmlQualifiedName("ShoppingCartValidationException", "http://oneclickforapp.dpag.de/V3");

        public XmlNode[] Nodes { get; set; }

        public void ReadXml(XmlReader reader)
        {
            this.Nodes = XmlSerializableServices.ReadNodes(reader);
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializableServices.WriteNodes(writer, this.Nodes);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public static XmlQualifiedName ExportSchema(XmlSchemaSet schemas)
        {
            XmlSerializableServices.AddDefaultSchema(schemas, typeName);
            return typeName;
        }
    }
}
