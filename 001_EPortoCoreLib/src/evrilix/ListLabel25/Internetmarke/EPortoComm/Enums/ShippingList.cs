using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace evrilix.ListLabel25.Internetmarke.EPortoComm.Enums
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://oneclickforapp.dpag.de/V3")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    public enum ShippingList
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2
    }
}
