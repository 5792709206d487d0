namespace evrilix.ListLabel19
{
    /// <summary>
    /// Collection class of Field elements
    /// </summary>
    public class FieldCollection : ElementBaseCollection
    {
        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="FieldCollection"/> class.
        /// </summary>
        public FieldCollection(ListLabel ll)
            : base(ll)
        {
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An enumerator that can be used to iterate through the collection.</returns>
        public override ElementBaseEnumerator GetEnumerator()
        {
            // Each enumeration builds a new enumerator over the current values.
            return new FieldEnumerator(m_LL, m_Values);
        }

        /// <summary>
        /// Removes all elements from the collection.
        /// </summary>
        public override void Clear()
        {
            // The engine's field definitions are restarted before the local values are cleared, so
            // both sides start empty together.
            m_LL.Core.LlDefineFieldStart();
            base.Clear();
        }

        /// <summary>
        /// Defines the new element.
        /// </summary>
        protected override void DefineElement(string name, string value)
        {
            // Plain string values are defined as text fields.
            DefineElement(name, value, LlFieldType.Text);
        }

        /// <summary>
        /// Defines the new element.
        /// </summary>
        protected override void DefineElement(string name, string value, LlFieldType fieldType)
        {
            // Fields the current project does not use are neither registered nor sent to the
            // engine, so the engine sees only the fields it needs. The same check applies to the
            // handle overload below.
            var fieldUsed = m_LL.Core.LlPrintIsFieldUsed(name);
            if (fieldUsed)
            {
                // The name is registered in the dictionary identifiers before the field value is
                // defined.
                m_LL.Dictionary.Identifiers.AddComplex(name);
                m_LL.Core.LlDefineFieldExt(name, value, fieldType);
            }
        }

        /// <summary>
        /// Defines the new element.
        /// </summary>
        protected override void DefineElement(string name, System.IntPtr value, LlFieldType fieldType)
        {
            var fieldUsed = m_LL.Core.LlPrintIsFieldUsed(name);
            if (fieldUsed)
            {
                m_LL.Dictionary.Identifiers.AddComplex(name);
                m_LL.Core.LlDefineFieldExtHandle(name, value, fieldType);
            }
        }
        #endregion
    }

    public class FieldEnumerator : ElementBaseEnumerator
    {
        #region Construction
        internal FieldEnumerator(ListLabel ll, System.Collections.IDictionary values)
            : base(ll, values)
        {
        }
        #endregion

        #region Overridden methods
        /// <summary>
        /// Gets the type of the current element.
        /// </summary>
        /// <value>Type of the current element.</value>
        public override Element Current
        {
            get
            {
                // Builds a new Field for each read, so references taken from Current are not the
                // same object on the next read.
                return new Field(m_LL, Name, Value);
            }
        }
        #endregion
    }

    /// <summary>
    /// A keyed property of a parameter list to use in List &amp; Label as variable or expression.
    /// </summary>
    public class Field : Element
    {
        #region Construction
        internal Field(ListLabel ll, string name, object value) : base(ll, name, value) { }
        #endregion

        #region Public methods
        /// <summary>
        /// Determines if the field is used in the list project.
        /// </summary>
        /// <returns>Returns <c>True</c> if the field is used in the list project, otherwise <c>False</c>.</returns>
        public override bool IsUsed()
        {
            // Asks the engine each time instead of caching, so the answer follows the project
            // currently being printed.
            return m_LL.Core.LlPrintIsFieldUsed(m_Name);
        }
        #endregion
    }
}
