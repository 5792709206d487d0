namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Determines the page wrapping behavior of crosstabs.
	/// </summary>
	public class PropertyCrosstabWrapping : DomItem
	{
		/// <summary>
		/// Shares the parent and handle of the given item, so subclasses extend the same object.
		/// </summary>
		internal PropertyCrosstabWrapping(DomItem item)
			: base(item.Parent, item.Handle)
		{
		}

		/// <summary>
		/// Gets the preference rules for page breaks in crosstabs.
		/// </summary>
		public PropertyCrosstabPageBreakPreferences PageBreakPreferences
		{
			get
			{
				// Each access builds a new wrapper around the "PageBreakPreferences" object.
				return new PropertyCrosstabPageBreakPreferences(GetObject("PageBreakPreferences", true));
			}
		}

		/// <summary>
		/// Gets or sets whether column headings are repeated at the top edge of each horizontally
		/// wrapped crosstab page (1: true, 0: false).
		/// </summary>
		public string RepeatLabels
		{
			get
			{
				return GetProperty("RepeatLabels");
			}
			set
			{
				SetProperty("RepeatLabels", value);
			}
		}
	}

}
