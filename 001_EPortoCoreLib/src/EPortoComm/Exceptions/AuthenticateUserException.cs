namespace EPortoComm.Exceptions
{
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using EPortoComm.Enums;

    /// <summary>
    /// Detail of the AuthenticateUserException fault of the web service.
    /// </summary>
    [DebuggerStepThrough]
    [DataContract(Name = "AuthenticateUserException", Namespace = "http://oneclickforapp.dpag.de/V3")]
    public class AuthenticateUserException
    {
        [DataMember]
        public AuthenticateUserErrorCodes id { get; set; }

        [DataMember]
        public string message { get; set; }
    }
}
