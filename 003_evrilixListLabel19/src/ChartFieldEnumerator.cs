using System.Collections;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// the chartfield <see cref="IEnumerator" />.
    /// </summary>
    public class ChartFieldEnumerator : ElementBaseEnumerator
    {
        /// <summary>
        /// Chart-field variant of the element enumerator; it only supplies the element type for
        /// Current.
        /// </summary>
        internal ChartFieldEnumerator(ListLabel ll, System.Collections.IDictionary values) : base(ll,values)
        {
        }
        /// <summary>
        /// returns the current chart field.
        /// </summary>
        public override Element Current
        {
            get
            {
                // A new wrapper is built on every access, so two reads of Current are never the
                // same instance.
                return new ChartField(m_LL, Name, Value);
            }
        }
    }
}
