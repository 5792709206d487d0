/*
 * Plain exception holding an optional message and no inner exception.
 */
namespace EPortoComm.Exceptions
{
    using System;

    public class WSException : Exception
    {
        public WSException()
        {
        }
        public WSException(string errorMsg) : base(errorMsg)
        {
        }
    }
}
