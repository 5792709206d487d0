namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents the crosstab sum labels at the end of a crosstab.
	/// </summary>
	public class CrosstabCellSumLabel : CrosstabCellBase
	{
		/// <summary>
		/// Adds the summary settings used only by sum labels.
		/// </summary>
		internal CrosstabCellSumLabel(DomItem item)
			: base(item)
		{
		}


		/// <summary>
		/// Gets the sum caption settings.
		/// </summary>
		public PropertyCrosstabSummary Summary
		{
			get
			{
				// Each access builds a new wrapper around the "Summary" object.
				return new PropertyCrosstabSummary(GetObject("Summary", true));
			}
		}

	}

}
