namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Determines the column wrapping behavior of crosstabs.
	/// </summary>
	public class PropertyCrosstabColumnWrapping : PropertyCrosstabWrapping
	{
		internal PropertyCrosstabColumnWrapping(DomItem item)
			: base(item)
		{
		}

		/// <summary>
		/// Gets the shadow page settings of a crosstab.
		/// </summary>
		public PropertyCrosstabShadowPages ShadowPages
		{
			get
			{
				// Each access builds a new wrapper around the "ShadowPages" object.
				return new PropertyCrosstabShadowPages(GetObject("ShadowPages", true));
			}
		}
	}

}
