namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents the contents (data fields) of a crosstab. This is a cross tabse segment of the border cells at the specified column/row coordinates.
	/// </summary>
	public class CrosstabCellContent : CrosstabCellBase
	{
		/// <summary>
		/// Adds the size and value properties used only by data cells.
		/// </summary>
		internal CrosstabCellContent(DomItem item)
			: base(item)
		{
		}

		/// <summary>
		/// Gets or sets the minimum height of the crosstab value cell in units of the
		/// report's working graphic unit.
		/// </summary>
		public string MinHeight
		{
			get
			{
				// Stored and returned as a string in the report's working unit.
				return GetProperty("MinHeight");
			}
			set
			{
				SetProperty("MinHeight", value);
			}
		}

		/// <summary>
		/// Gets or sets the minium width of cells in units of the report's working graphic unit. 
		/// If set to -1 or not specified, the width is automatically calculated based on the page margins.
		/// </summary>
		public string MinWidth
		{
			get
			{
				// A value of -1 or no value means the width is calculated from the page margins.
				return GetProperty("MinWidth");
			}
			set
			{
				SetProperty("MinWidth", value);
			}
		}


		/// <summary>
		/// Gets or sets the value for the cells. Could be a formula.
		/// </summary>
		public string Value
		{
			get
			{
				// May hold a formula; it is passed through as a string.
				return GetProperty("Value");
			}
			set
			{
				SetProperty("Value", value);
			}
		}

	}

}
