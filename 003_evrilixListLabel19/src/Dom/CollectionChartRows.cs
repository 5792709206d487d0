namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of columns, rows, or a combination if columns and rows for a data mapping.
	/// </summary>
	public class CollectionChartRows : DomCollectionBase
	{
		#region Constructors
		internal CollectionChartRows(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
		#region Methods (Internal)

		#region InitializeList
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as a ChartRow.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new ChartRow(DomItem[i]));
			}
		}
		#endregion // InitializeList
		#endregion // Methods (Internal)


		/// <summary>
		/// Gets a chart row by index.
		/// </summary>
		/// <param name="index">
		/// The chart row index.
		/// </param>
		/// <returns>
		/// The chart row at the specified index.
		/// </returns>
		new public ChartRow this[int index]
		{
			get
			{
				// Out-of-range indices are not checked here; they fail in InnerList.
				return (ChartRow)InnerList[index];
			}

		}

		/// <summary>
		/// Returns an enumerator that can iterate through a chart row collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a chart row collection.
		/// </returns>
		new public CollectionEnumerator<ChartRow> GetEnumerator()
		{
			return new CollectionEnumerator<ChartRow>(this);
		}
	}

}
