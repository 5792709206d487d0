namespace EPortoComm.Data
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// The public gallery is requested without parameters.
    /// </summary>
    [Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3")]
    public class RetrievePublicGalleryRequestType
    {
    }
}
