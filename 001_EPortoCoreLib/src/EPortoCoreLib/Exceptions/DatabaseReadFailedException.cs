/*
 * Exception that can be thrown with or without a message; it adds no fields of its own.
 */
using System;

namespace EPortoCoreLib.Exceptions
{
    public class DatabaseReadFailedException : Exception
    {
        public DatabaseReadFailedException()
        {
        }

        public DatabaseReadFailedException(string msg)
            :base(msg)
        {
        }
    }
}
