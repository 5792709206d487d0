/*
 * Exception whose message names a property. new PropertyNullException("Zip") gives "The property
 * Zip is null".
 */
using System;

namespace EPortoCoreLib.Exceptions
{
    public class PropertyNullException : Exception
    {
        public PropertyNullException( string propertyName)
            :base(string.Format("The property {0} is null", propertyName))
        {
        }
    }
}
