using System.CodeDom;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of conditional colors for a data mapping (<see cref="PropertyFillingChartData.CondColors"/>).
	/// </summary>
	public class CollectionChartConditionalColors : DomCollectionBase
	{
		#region Constructors
		internal CollectionChartConditionalColors(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
		#region Methods (Internal)

		#region InitializeList
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as a conditional colour.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new PropertyChartConditionalColor(DomItem[i]));
			}
		}
		#endregion // InitializeList
		#endregion // Methods (Internal)

		new public PropertyChartConditionalColor this[int index]
		{
			get
			{
				// Out-of-range indices are not checked here; they fail in InnerList.
				return (PropertyChartConditionalColor)InnerList[index];
			}

		}

		/// <summary>
		/// Returns an enumerator that can iterate through a conditional color collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a conditional color collection.
		/// </returns>
		new public CollectionEnumerator<PropertyChartConditionalColor> GetEnumerator()
		{
			return new CollectionEnumerator<PropertyChartConditionalColor>(this);
		}
	}

}
