using System;
using System.Collections;
using System.Data;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// List &amp; Label chartfield collection class.
    /// </summary>
    public class ChartFieldCollection : ElementBaseCollection
    {
        /// <summary>
        /// initializes a new instance of the ChartFieldCollection class.
        /// </summary>
        /// <param name="ll"></param>
        public ChartFieldCollection(ListLabel ll)
            : base(ll)
        {
        }
        /// <summary>
        /// returns the enumerator object for ChartFields.
        /// </summary>
        /// <returns></returns>
        public override ElementBaseEnumerator GetEnumerator()
        {
            // Each enumeration step wraps the current name/value pair of the stored values in a
            // new ChartField, so every read of Current yields a fresh object.
            return new ChartFieldEnumerator(m_LL, m_Values);
        }
        /// <summary>
        /// removes all chartfields from the collection.
        /// </summary>
        public override void Clear()
        {
            // The core's chart field definitions are reset before the local values are dropped, so
            // the component and this collection start empty together.
            m_LL.Core.LlDefineChartFieldStart();
            base.Clear();
        }
        /// <summary>
        /// defines an element in the collection.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        protected override void DefineElement(string name, string value)
        {
            // Values defined without a type are declared as text.
            DefineElement(name, value, LlFieldType.Text);
        }
        /// <summary>
        /// defines an element in the collection.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        protected override void DefineElement(string name, string value, LlFieldType fieldType)
        {
            // Fields the current project does not use are skipped entirely: they are neither added
            // to the identifier dictionary nor declared to the core.
            bool isChartFieldUsed = m_LL.Core.LlPrintIsChartFieldUsed(name);
            if (isChartFieldUsed)
            {
                // The name is registered as a complex identifier before the value is declared for
                // the chart.
                m_LL.Dictionary.Identifiers.AddComplex(name);
                m_LL.Core.LlDefineChartFieldExt(name, value, fieldType);
            }
        }
        /// <summary>
        /// defines an element in the collection.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        protected override void DefineElement(string name, IntPtr value, LlFieldType fieldType)
        {
            // Handle-based values cannot be declared as chart fields, so this overload always
            // throws.
            throw new NotSupportedException("This data type is not supported for chartfields");
        }
        /// <summary>
        /// adds an <see cref="IEnumerable" /> to the collection. <see cref="IEnumerable" /> with entries of different types aren't supported inside this method.
        /// </summary>
        /// <param name="value"></param>
        public virtual void AddFromEnumerable(IEnumerable value)
        {
            AddFromEnumerable(null, value);
        }

        /// <summary>
        /// adds an <see cref="IEnumerable" /> to the collection. <see cref="IEnumerable" /> with entries of different types aren't supported inside this method.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="designMode">Only takes the first item of the <see cref="IEnumerable" />, which is useful for designing a List &amp; Label chart.</param>
        public virtual void AddFromEnumerable(IEnumerable value, bool designMode)
        {
            AddFromEnumerable(null, value, designMode);
        }

        /// <summary>
        /// adds an <see cref="IEnumerable" /> to the collection. <see cref="IEnumerable" /> with entries of different types aren't supported inside this method.
        /// </summary>
        /// <param name="namePrefix">The prefix for the element names.</param>
        /// <param name="value"></param>
        public virtual void AddFromEnumerable(string namePrefix, IEnumerable value)
        {
            AddFromEnumerable(namePrefix, value, false);
        }

        /// <summary>
        /// adds an <see cref="IEnumerable" /> to the collection. <see cref="IEnumerable" /> with entries of different types aren't supported inside this method.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="designMode">Only takes the first item of the <see cref="IEnumerable" />, which is useful for designing a List &amp; Label chart.</param>
        public virtual void AddFromEnumerable(string namePrefix, IEnumerable value, bool designMode)
        {
            AddFromEnumerable(namePrefix, value, designMode, LlDeclareChartRow.ForObjects);
        }

        /// <summary>
        /// adds an <see cref="IEnumerable" /> to the collection using a specified <paramref name="namePrefix"/>, having the given <paramref name="designMode" /> and defining values to be used with the specified <paramref name="chartType"/>. <see cref="IEnumerable" /> with entries of different types aren't supported inside this method.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="designMode">Only takes the first item of the <see cref="IEnumerable" />, which is useful for designing a List &amp; Label chart.</param>
        /// <param name="chartType">Specifies which chart kind should use the given declarations.</param>
        public virtual void AddFromEnumerable(string namePrefix, IEnumerable value, bool designMode, LlDeclareChartRow chartType)
        {
            // A null prefix is treated as no prefix.
            if (namePrefix == null)
                namePrefix = "";
            // A non-empty prefix gets exactly one trailing dot, so "Orders" and "Orders." both
            // give names like "Orders.Amount".
            if (namePrefix.Length != 0 && !namePrefix.EndsWith("."))
                namePrefix += ".";
            // A null enumerable throws here; an empty one declares no rows.
            IEnumerator enumerator = value.GetEnumerator();
            while (enumerator.MoveNext())
            {
                AddFromObject(namePrefix, enumerator.Current);
                // Each item's fields must be defined before the row is declared, because a
                // declared row takes the values defined up to that point.
                m_LL.Core.LlPrintDeclareChartRow(chartType);
                // In design mode only the first item is declared, which is enough for the designer
                // to see the field layout.
                if (designMode) break;
            }
        }

        /// <summary>
        /// adds a <see cref="DataTable" /> to the collection.
        /// </summary>
        /// <param name="value"></param>
        public virtual void AddFromDataTable(DataTable value)
        {
            AddFromDataTable(null, value);
        }

        /// <summary>
        /// adds a <see cref="DataTable" /> to the collection.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="designMode">Only takes the first row of the collection, which is useful for designing a List &amp; Label chart.</param>
        public virtual void AddFromDataTable(DataTable value, bool designMode)
        {
            AddFromDataTable(null, value, designMode);
        }

        /// <summary>
        /// adds a <see cref="DataTable" /> to the collection.
        /// </summary>
        /// <param name="namePrefix">The prefix for the element names.</param>
        /// <param name="value"></param>
        public virtual void AddFromDataTable(string namePrefix, DataTable value)
        {
            AddFromDataTable(namePrefix, value, false);
        }

        /// <summary>
        /// adds a <see cref="DataTable" /> to the collection.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="designMode">Only takes the first row of the collection, which is useful for designing a List &amp; Label chart.</param>
        public virtual void AddFromDataTable(string namePrefix, DataTable value, bool designMode)
        {
            AddFromDataTable(namePrefix, value, designMode, LlDeclareChartRow.ForObjects);
        }

        /// <summary>
        /// adds a <see cref="DataTable" /> to the collection using a specified <paramref name="namePrefix"/>, having the given <paramref name="designMode" /> and defining values to be used with the specified <paramref name="chartType"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="designMode">Only takes the first row of the collection, which is useful for designing a List &amp; Label chart.</param>
        /// <param name="chartType">Specifies which chart kind should use the given declarations.</param>
        public virtual void AddFromDataTable(string namePrefix, DataTable value, bool designMode, LlDeclareChartRow chartType)
        {
            // A table with no rows declares nothing; a null table throws.
            foreach (DataRow row in value.Rows)
            {
                AddFromDataRecord(namePrefix, row);
                // Same order as for enumerables: the row's fields are defined first, then the row
                // is declared.
                m_LL.Core.LlPrintDeclareChartRow(chartType);
                // In design mode only the first row is declared.
                if (designMode) break;
            }
        }
    }
}
