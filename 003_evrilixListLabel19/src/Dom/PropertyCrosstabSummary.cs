namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents the crosstab summary in the upper left index of a crosstab.
	/// </summary>
	public class PropertyCrosstabSummary : DomItem
	{
		/// <summary>
		/// Shares the parent and handle of the given item, so the summary edits that same object.
		/// </summary>
		internal PropertyCrosstabSummary(DomItem item)
			: base(item.Parent, item.Handle)
		{
		}

		/// <summary>
		/// Gets or sets whether the summary section is shown. Value range: off, rows, columns, both
		/// </summary>
		public string Show
		{
			get
			{
				// Values are passed through as strings without being checked against the listed
				// range.
				return GetProperty("Show");
			}
			set
			{
				SetProperty("Show", value);
			}
		}

		/// <summary>
		/// Gets or sets whether the summary appears before the column and/or row category appear in the 
		/// summary area. Value range: None, Columns, Rows, All
		/// </summary>
		public string BeforeEntries
		{
			get
			{
				return GetProperty("BeforeEntries");
			}
			set
			{
				SetProperty("BeforeEntries", value);
			}
		}
	}

}
