/*
 * Exception carrying a message and optionally an inner exception, marked serializable so its
 * instances can be serialized.
 */
namespace EPortoComm.Exceptions
{
    using System;

    [Serializable]
    public class SoapException : Exception
    {
        public SoapException()
        {
        }
        public SoapException(string errorMsg) : base(errorMsg)
        {
        }
        public SoapException(string errorMsg, Exception innerEx) : base(errorMsg, innerEx)
        {
        }
    }
}
