/*
 * Exception that can be thrown with or without a message; it adds no fields of its own.
 */
using System;

namespace EPortoCoreLib.Exceptions
{
    public class DataSourceNotLoadedException : Exception
    {
        public DataSourceNotLoadedException()
        {
        }

        public DataSourceNotLoadedException(string msg)
            : base(msg)
        {
        }
    }
}
