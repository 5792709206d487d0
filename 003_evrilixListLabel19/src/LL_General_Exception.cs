using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// Exception usually thrown whenever a general List &amp; Label error occurs.
    /// </summary>
    [Serializable]
    // ReSharper disable once InconsistentNaming
    public class LL_General_Exception : ListLabelException
    {
        /// <summary>Initializes a new instance of the <see cref="LL_General_Exception"/> class.</summary>
        public LL_General_Exception()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="LL_General_Exception"/> class.</summary>
        /// <param name="message">Additional description text.</param>
        public LL_General_Exception(string message)
            : base(message)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="LL_General_Exception"/> class.</summary>
        /// <param name="errorCode">The List &amp; Label error code</param>
        public LL_General_Exception(int errorCode)
            : base(string.Format(CultureInfo.CurrentCulture, "General List & Label Exception (code {0})", errorCode))
        {
        }

        /// <summary>Initializes a new instance of the <see cref="LL_General_Exception"/> class.</summary>
        /// <param name="message">Additional description text.</param>
        /// <param name="innerException">Inner exception, if any.</param>
        public LL_General_Exception(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="LL_General_Exception"/> class.</summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected LL_General_Exception(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
