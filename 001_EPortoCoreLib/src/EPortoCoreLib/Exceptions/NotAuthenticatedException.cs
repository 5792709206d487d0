/*
 * Exception that can be thrown with or without a message; it adds no fields of its own.
 */
using System;

namespace EPortoCoreLib.Exceptions
{
    public class NotAuthenticatedException : Exception
    {
        public NotAuthenticatedException()
        {
        }

        public NotAuthenticatedException(string msg)
            :base(msg)
        {
        }
    }
}
