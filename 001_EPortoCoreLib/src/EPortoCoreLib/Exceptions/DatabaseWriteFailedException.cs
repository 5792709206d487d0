/*
 * Exception that can be thrown with or without a message; it adds no fields of its own.
 */
using System;

namespace EPortoCoreLib.Exceptions
{
    public class DatabaseWriteFailedException : Exception
    {
        public DatabaseWriteFailedException()
        {
        }

        public DatabaseWriteFailedException(string msg)
            : base(msg)
        {
        }
    }
}
