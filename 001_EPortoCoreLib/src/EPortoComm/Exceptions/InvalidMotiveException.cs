namespace EPortoComm.Exceptions
{
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// Detail of the InvalidMotiveException fault of the web service.
    /// </summary>
    [DebuggerStepThrough]
    [DataContract(Name = "InvalidMotiveException", Namespace = "http://oneclickforapp.dpag.de/V3")]
    public class InvalidMotiveException
    {
        [DataMember]
        public string message { get; set; }
    }
}
