using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace EPortoComm.Enums
{
    [Serializable]
    [GeneratedCode("svcutil", "3.0.4506.2152")]
    [XmlType(Namespace = "http://oneclickforapp.dpag.de/V3")]
    public enum VoucherLayout
    {
        AddressZone,
        FrankingZone
    }
}
