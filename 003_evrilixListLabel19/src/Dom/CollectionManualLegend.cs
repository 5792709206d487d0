using System.CodeDom;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of manual legend items (<see cref="PropertyShapeChartBase.ManualLegend"/>).
	/// </summary>
	public class CollectionManualLegend : DomCollectionBase
	{
		#region Constructors
		internal CollectionManualLegend(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
		#region Methods (Internal)
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as a legend item.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new PropertyLegendItem(DomItem[i]));
			}
		}
		#endregion // Methods (Internal)

		new public PropertyLegendItem this[int index]
		{
			get
			{
				// Out-of-range indices are not checked here; they fail in InnerList.
				return (PropertyLegendItem)InnerList[index];
			}

		}

		/// <summary>
		/// Returns an enumerator that can iterate through a manual legend collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a manual legend collection.
		/// </returns>
		new public CollectionEnumerator<PropertyLegendItem> GetEnumerator()
		{
			return new CollectionEnumerator<PropertyLegendItem>(this);
		}

	}

}
