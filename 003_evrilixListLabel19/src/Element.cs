namespace evrilix.ListLabel19
{
    /// <summary>
    /// List &amp; Label element.
    /// </summary>
    public abstract class Element
    {
        #region fields
        #region protected fields
        /// <summary>
        /// the <see cref="ListLabel" />.
        /// </summary>
        protected ListLabel m_LL;
        /// <summary>
        /// the elements name.
        /// </summary>
        protected string m_Name;
        /// <summary>
        /// the elements value.
        /// </summary>
        protected object m_Value;
        #endregion //protected fields
        #endregion //fields
        #region methods
        #region public methods
        /// <summary>
        /// returns <see langword="true" /> (<see langword="Visual Basic" />: <see langword="True" />) if and only if the element is used in the current <see cref="ListLabel" /> project.
        /// </summary>
        /// <returns></returns>
        public abstract bool IsUsed();
        #endregion //public methods
        /// <summary>
        /// The private parameterless constructor forces derived types to supply a ListLabel, a name
        /// and a value.
        /// </summary>
        private Element()
        {
        }
        /// <summary>
        /// The value is stored as given; the element does not check whether the project uses it.
        /// </summary>
        internal Element(ListLabel ll, string name, object value)
        {
            m_LL = ll;
            m_Name = name;
            m_Value = value;
        }
        #endregion //methods
        #region properties
        #region public properties
        /// <summary>
        /// returns the elements name.
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
        }
        /// <summary>
        /// returns the elements value.
        /// </summary>
        public object Value
        {
            get
            {
                return m_Value;
            }
        }
        #endregion //public properties
        #endregion //properties
    }
}
