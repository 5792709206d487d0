using System;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// Exception helper class. Provides methods to check for exceptions.
    /// </summary>
    public class ExceptionHelper
    {
        /// <summary>
        /// Checks an array of objects for null values and throws an ArgumentNullException if it finds one.
        /// </summary>
        /// <param name="references">A variable number of objects.</param>
        public void CheckForArgumentNullException(params object[] references)
        {
            // Stops at the first null; an empty list passes. A lone null literal argument makes
            // the array itself null, and the loop then throws NullReferenceException.
            foreach (var reference in references)
            {
                if (reference == null)
                {
                    throw new ArgumentNullException("Committed argument is null");
                }
            }
        }

        /// <summary>
        /// Checks the committed object against a System.Type. Throws an TypeMismatchException if they doesn't match.
        /// </summary>
        /// <param name="objToProof">The object to proof</param>
        /// <param name="consideredType">The assumed System.Type of the object.</param>
        public void CheckForWrongTypeException(Object objToProof, Type consideredType)
        {
            if (objToProof == null || consideredType == null)
            {
                throw new ArgumentNullException();
            }

            // Exact type match only: an instance of a derived type also throws
            // TypeMismatchException.
            if (objToProof.GetType() != consideredType)
            {
                throw new Exceptions.TypeMismatchException();
            }

        }
    }
}
