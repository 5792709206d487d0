namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents the shadow pages of gantt charts and crosstabs.
	/// </summary>
	public class PropertyShadowPagesBase : DomItem
	{
		/// <summary>
		/// Shares the parent and handle of the given item. The subclasses add settings for
		/// crosstabs or Gantt charts.
		/// </summary>
		internal PropertyShadowPagesBase(DomItem item)
			: base(item.Parent, item.Handle)
		{
		}

		/// <summary>
		/// Gets or sets whether shadow pages for vertically wrapped pages are printed. 1 (true) or 0(false).
		/// </summary>
		public string Active
		{
			get
			{
				// "1" prints shadow pages and "0" does not.
				return GetProperty("Active");
			}
			set
			{
				SetProperty("Active", value);
			}
		}
	}

	/// <summary>
	/// Represents the shadow pages of crosstabs.
	/// </summary>
	public class PropertyCrosstabShadowPages : PropertyShadowPagesBase
	{
		internal PropertyCrosstabShadowPages(DomItem item)
			: base(item)
		{
		}

		/// <summary>
		/// Gets or sets the distance, in the report working units, from the top of the source page when printing an
		/// additional shadow page. If no distance is specified, the shadow page is printed completey
		/// without overlaps.
		/// </summary>
		public string DistanceTop
		{
			get
			{
				// When this is empty, the shadow page is printed in full without overlap.
				return GetProperty("DistanceTop");
			}
			set
			{
				SetProperty("DistanceTop", value);
			}
		}
	}

	/// <summary>
	/// Represents the shadow pages of gantt charts.
	/// </summary>
	public class PropertyGanttShadowPages : PropertyShadowPagesBase
	{
		internal PropertyGanttShadowPages(DomItem item)
			: base(item)
		{
		}

		/// <summary>
		/// Gets or sets whether gantt chart entry header labels are repeated on each shadow page.
		/// Valid values are 1 (true) and 0 (false).
		/// </summary>
		public string RepeatLabels
		{
			get
			{
				// Same property name as the crosstab wrapping setting, but applied to Gantt shadow
				// pages.
				return GetProperty("RepeatLabels");
			}
			set
			{
				SetProperty("RepeatLabels", value);
			}
		}
	}

}
