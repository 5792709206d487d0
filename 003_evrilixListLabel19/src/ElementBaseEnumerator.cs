using System.Collections;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// Generic element <see cref="IEnumerator" />.
    /// </summary>
    public abstract class ElementBaseEnumerator : IDictionaryEnumerator
    {
        /// <summary>
        /// the <see cref="ListLabel" />.
        /// </summary>
        protected ListLabel m_LL;
        /// <summary>
        /// the <see cref="IDictionaryEnumerator" />.
        /// </summary>
        protected IDictionaryEnumerator m_Enumerator;

        /// <summary>
        /// Adapts a dictionary enumerator so that each entry can be read as an Element while Key,
        /// Value and Entry still pass straight through.
        /// </summary>
        internal ElementBaseEnumerator(ListLabel ll, System.Collections.IDictionary values)
        {
            m_LL = ll;
            // The enumerator is taken when this object is built, so changing the dictionary
            // afterwards invalidates it according to the dictionary's own rules.
            m_Enumerator = values.GetEnumerator();
        }
        /// <summary>
        /// The non-generic Current returns the derived Element, not the raw DictionaryEntry.
        /// </summary>
        object System.Collections.IEnumerator.Current { get { return this.Current; }}
        /// <summary>
        /// returns the current <see cref="Element" />.
        /// </summary>
        public abstract Element Current { get; }
        /// <summary>
        /// returns the current <see cref="DictionaryEntry"/>.
        /// </summary>
        DictionaryEntry IDictionaryEnumerator.Entry { get { return m_Enumerator.Entry; } }
        /// <summary>
        /// returns the key of the current element.
        /// </summary>
        object IDictionaryEnumerator.Key { get { return m_Enumerator.Key; } }
        /// <summary>
        /// returns the name of the current element.
        /// </summary>
        public string Name { get { return m_Enumerator.Key.ToString(); } }
        /// <summary>
        /// returns the value of the current element.
        /// </summary>
        public object Value { get { return m_Enumerator.Value; } }
        /// <summary>
        /// advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            return m_Enumerator.MoveNext();
        }
        /// <summary>
        /// sets the enumerator to its initial position pointing before the first element.
        /// </summary>
        public void Reset()
        {
            m_Enumerator.Reset();
        }
    }
}
