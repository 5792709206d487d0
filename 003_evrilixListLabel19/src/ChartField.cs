namespace evrilix.ListLabel19
{
    /// <summary>Represents a chart field.</summary>
    public class ChartField : Element
    {
        /// <summary>
        /// Only code in this assembly creates chart fields, through the enumerator.
        /// </summary>
        internal ChartField(ListLabel ll, string name, object value)
            : base(ll, name, value)
        {
        }
        /// <summary>
        /// returns <see langword="true" /> (<see langword="Visual Basic" />: <see langword="True" />) if and only if the element is used in the current <see cref="ListLabel" /> project.
        /// </summary>
        /// <returns></returns>
        public override bool IsUsed()
        {
            // Asks the core every time rather than caching, so the answer follows the project that
            // is currently loaded.
            return m_LL.Core.LlPrintIsChartFieldUsed(m_Name);
        }
    }
}
