namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents the formatting settings for a crosstab dimension (rows or columns).
	/// </summary>
	public class PropertyCrosstabDimension : DomItem
	{
		/// <summary>
		/// Shares the parent and handle of the given item.
		/// </summary>
		internal PropertyCrosstabDimension(DomItem item)
			: base(item.Parent, item.Handle)
		{
		}


		/// <summary>
		/// Gets a list of grouping expressions for a crosstab dimension (row and/or column level).
		/// </summary>
		public CollectionFormulas Groupings
		{
			get
			{
				// Each access builds a fresh collection and fills it, so it reflects the current
				// children.
				CollectionFormulas c = new CollectionFormulas(GetObject("Groupings", true));
				c.InitializeList();
				return c;
			}
		}

		/// <summary>
		/// Gets a list of group labels for a crosstab dimension (row and/or column level).
		/// </summary>
		public CollectionCrosstabCellBases GroupLabel
		{
			get
			{
				// The cell type passed in sets which wrapper the list creates and returns.
				CollectionCrosstabCellBases c = new CollectionCrosstabCellBases(GetObject("GroupLabel", true), EnumCrosstabCellType.GroupLabel);
				c.InitializeList();
				return c;
			}
		}

		/// <summary>
		/// Gets a list of sum labels for a crosstab dimension (row and/or column level).
		/// </summary>
		public CollectionCrosstabCellBases SumLabel
		{
			get
			{
				CollectionCrosstabCellBases c = new CollectionCrosstabCellBases(GetObject("SumLabel", true), EnumCrosstabCellType.SumLabel);
				c.InitializeList();
				return c;
			}
		}
	}

}
