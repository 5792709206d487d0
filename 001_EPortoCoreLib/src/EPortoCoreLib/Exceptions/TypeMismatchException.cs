/*
 * Exception that carries no message or data; only its type tells what failed.
 */
using System;

namespace EPortoCoreLib.Exceptions
{
    public class TypeMismatchException : Exception
    {
        public TypeMismatchException()
        {
        }
    }
}
