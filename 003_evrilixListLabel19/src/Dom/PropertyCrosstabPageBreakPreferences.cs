namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Determines the page break behavior for crosstabs.
	/// </summary>
	public class PropertyCrosstabPageBreakPreferences : DomItem
	{
		/// <summary>
		/// Shares the parent and handle of the given item.
		/// </summary>
		internal PropertyCrosstabPageBreakPreferences(DomItem item)
			: base(item.Parent, item.Handle)
		{
		}

		/// <summary>
		/// Gets or sets the page break behavior as specified in LlCrosstabPageBreakPreferenceLevel: Prefer boundary of outermost nested column heading,
		/// second outermost nested heading etc.
		/// </summary>
		public string Level
		{
			get
			{
				// Passed through as a string without being checked.
				return GetProperty("Level");
			}
			set
			{
				SetProperty("Level", value);
			}
		}

		/// <summary>
		/// Gets or sets a value which specifies whether preferred page break behavior (Level property) is obeyed without preceeding inline columns to fill the remaining space on the page.
		/// <para>Valid values are 1 (columns shall not be filled) and 0 (columns shall be filled).</para>
		/// </summary>
		public string Force
		{
			get
			{
				// "1" means the preferred break is kept without filling the page first; "0" allows
				// filling.
				return GetProperty("Force");
			}
			set
			{
				SetProperty("Force", value);
			}
		}
	}

}
