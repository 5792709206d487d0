using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace EPortoComm.Enums
{
    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DataContract(Name = "AuthenticateUserErrorCodes", Namespace = "http://oneclickforapp.dpag.de/V3")]
    public enum AuthenticateUserErrorCodes
    {
        [EnumMember]
        unkownUser,
        [EnumMember]
        invalidUser,
        /// <summary>
        /// Same value as unkownUser: the id that gets the unknown-user message.
        /// </summary>
        _default = unkownUser
    }
}
