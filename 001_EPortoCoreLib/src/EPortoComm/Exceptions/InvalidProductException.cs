namespace EPortoComm.Exceptions
{
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// Detail of the InvalidProductException fault of the web service.
    /// </summary>
    [DebuggerStepThrough]
    [DataContract(Name = "InvalidProductException", Namespace = "http://oneclickforapp.dpag.de/V3")]
    public class InvalidProductException
    {
        [DataMember]
        public string message { get; set; }
    }
}
