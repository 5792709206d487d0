using System;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// This class represents the Definition object in cross tabulations.
	/// </summary>
	public class PropertyCrosstabDefinition : DomItem
	{
		/// <summary>
		/// Shares the parent and engine handle of the given item, so this wrapper reads and writes
		/// the same definition node instead of creating a new one.
		/// </summary>
		internal PropertyCrosstabDefinition(DomItem item) : base(item.Parent, item.Handle) { }

		/// <summary>
		/// Sets/retrieves a PropertyCrosstabDimension object that defines the rows of the cross tabulation.
		/// </summary>		
		public PropertyCrosstabDimension Rows { get { return new PropertyCrosstabDimension(GetObject("Rows")); } }

		/// <summary>
		/// Sets/retrieves a PropertyCrosstabDimension object that defines the columns of the cross tabulation.
		/// </summary>				
		public PropertyCrosstabDimension Columns { get { return new PropertyCrosstabDimension(GetObject("Columns")); } }

		/// <summary>
		/// Sets/retrieves a PropertyCrosstabCells object that defines the grid properties and data of the cross tabulation.
		/// </summary>				
		public PropertyCrosstabCells Cells { get { return new PropertyCrosstabCells(GetObject("Cells")); } }

		/// <summary>
		/// Sets/retrieves a PropertyFrame object that defines the frame properties.
		/// </summary>
		public PropertyFrame DefaultFrame { get { return new PropertyFrame(GetObject("DefaultFrame")); } }

		/// <summary>
		/// Sets/retrieves a PropertyFontExt object that defines the default font properties.
		/// </summary>
		public PropertyFontExt DefaultFont { get { return new PropertyFontExt(GetObject("DefaultFont")); } }

		/// <summary>
		/// Sets/retrieves a PropertyFillingExt object that defines the filling properties.
		/// </summary>
		public PropertyFillingExt Filling { get { return new PropertyFillingExt(GetObject("Filling")); } }

		/// <summary>
		/// Sets/retrieves the resource string to be used when rendering cell contents as hyperlink. Defaults to an empty string.
		/// </summary>
		public string LinkUrl { get { return GetProperty("LinkURL"); } set { SetProperty("LinkURL", value); } }

		/// <summary>
		/// Sets/retrieves the minimum height of the rows in the object.
		/// </summary>				
		public string MinHeight { get { return GetProperty("MinHeight"); } set { SetProperty("MinHeight", value); } }

		/// <summary>
		/// Sets/retrieves the percentage of the page width that an object may occupy before a wrap occurs. A value of 0 means no wrap.
		/// </summary>				
		public string WrapPercentage { get { return GetProperty("WrapPercentage"); } set { SetProperty("WrapPercentage", value); } }

		/// <summary>
		/// Sets/retrieves a value indicating the column wrapping method.
		/// </summary>
		public PropertyCrosstabColumnWrapping ColumnWrapping { get { return new PropertyCrosstabColumnWrapping(GetObject("ColumnWrapping")); } }

		/// <summary>
		/// Sets/retrieves a value indicating the row wrapping method.
		/// </summary>
		public PropertyCrosstabWrapping RowWrapping { get { return new PropertyCrosstabWrapping(GetObject("RowWrapping")); } }

		/// <summary>
		/// Sets/retrieves the design scheme used for cell coloring.
		/// </summary>		
		public string DesignScheme { get { try { return GetProperty("DesignScheme"); } catch (LL_UnknownProperty_Exception) { return String.Empty; } } set { try { SetProperty("DesignScheme", value); } catch (LL_UnknownProperty_Exception) { } } }
	}
}
