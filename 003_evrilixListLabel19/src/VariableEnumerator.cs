/*
 * Enumerates variables by wrapping the current name and value in a new Variable, so every read of
 * Current creates a fresh object.
 */
using System.Collections;

namespace evrilix.ListLabel19 {
    ///<exclude/>
    public class VariableEnumerator: ElementBaseEnumerator {

        internal VariableEnumerator(ListLabel ll, IDictionary values) :
            base(ll, values) { }

        public override Element Current {
            get {
                return new Variable(m_LL, Name, Value);
            }
        }

    } // End of VariableEnumerator
}
