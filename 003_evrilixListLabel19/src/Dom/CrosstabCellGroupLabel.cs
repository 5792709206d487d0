namespace evrilix.ListLabel19.Dom
{
	/// <summary>
    /// Represents a crosstab cell with the contents (data labels) of a crosstab.
	/// </summary>
	public class CrosstabCellGroupLabel : CrosstabCellBase
	{
		/// <summary>
		/// Adds the grouping display properties used only by group labels.
		/// </summary>
		internal CrosstabCellGroupLabel(DomItem item)
			: base(item)
		{
		}

		/// <summary>
		/// Gets or sets whether the information of the next index level appears in the header line
		/// of a crosstab. Valid values are 1 (true) and 0 (false).
		/// </summary>
		public string ShowSpanLabel
		{
			get
			{
				// Flags are strings: "1" means true and "0" means false.
				return GetProperty("ShowSpanLabel");
			}
			set
			{
				SetProperty("ShowSpanLabel", value);
			}
		}

		/// <summary>
		/// Gets or sets whether displayed entries are sorted in ascending order. Valid values are
		/// 1 (true) and 0 (false).
		/// </summary>
		public string SortOrderAscending
		{
			get
			{
				return GetProperty("SortOrderAscending");
			}
			set
			{
				SetProperty("SortOrderAscending", value);
			}
		}

		/// <summary>
		/// Gets or sets whether the maximum number of grouping elements is stated as an absolute
		/// figure (Item) or in percent (Percent; relative to the number of entries listed in the
		/// page). If not specified, the value is "Item".
		/// </summary>
        public string MaxEntryCount
		{
			get
			{
				// When no value is set, the component treats this as "Item".
				return GetProperty("MaxEntryCount");
			}
			set
			{
				SetProperty("MaxEntryCount", value);
			}
		}

	}

}
