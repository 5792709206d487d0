namespace EPortoComm.Exceptions
{
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// Detail of the IdentifyException fault of the web service.
    /// </summary>
    [DebuggerStepThrough]
    [DataContract(Name = "IdentifyException", Namespace = "http://oneclickforapp.dpag.de/V3")]
    public class IdentifyException
    {
        [DataMember]
        public string message { get; set; }
    }
}
