using System;
using System.CodeDom;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// The base class for crosstab cells that allows setting alignment, direction,
	/// filling, frame, font, link URL and other format specifications for
	/// labels or contents.
	/// </summary>
	public class CrosstabCellBase : DomItem
	{
		/// <summary>
		/// Shares the parent and handle of the given item. The subclasses add the properties
		/// specific to each cell type.
		/// </summary>
		internal CrosstabCellBase(DomItem item)
			: base(item.Parent, item.Handle)
		{
		}

		/// <summary>
        /// Gets the text alignment properties for single entries. Specifies the horizontal
		/// alignment (left, middle, right, or justified) and the behavior in the empty space of a line.
		/// </summary>
		public PropertyAlignmentHorizontal AlignmentHorizontal
		{
			get
			{
				// Each access builds a new wrapper. GetObject is called with true for every
				// sub-object here.
				return new PropertyAlignmentHorizontal(GetObject("AlignmentHorizontal", true));
			}
		}

		/// <summary>
		/// Gets or sets the vertical alignment of the crosstab cell (top, middle, bottom).
		/// </summary>
		public string AlignmentVertical
		{
			get
			{
				// Passed through as a string without being checked.
				return GetProperty("AlignmentVertical");
			}
			set
			{
				SetProperty("AlignmentVertical", value);
			}
		}



		/// <summary>
		/// Gets the sort direction for group entries in cross tabs/advanced gantt charts.
		/// </summary>
		public string Direction
		{
			get
			{
				return GetProperty("Direction");
			}
			set
			{
				SetProperty("Direction", value);
			}
		}


		/// <summary>
		/// Gets the background color settings for single entries in crosstabs cells.
		/// </summary>
		public PropertyFillingExt Filling
		{
			get
			{
				// Each access builds a new wrapper around the "Filling" object.
				return new PropertyFillingExt(GetObject("Filling", true));
			}
		}

		/// <summary>
		/// Gets the crosstab cell value display font.
		/// </summary>
		public PropertyFontExt Font
		{
			get
			{
				return new PropertyFontExt(GetObject("Font", true));
			}
		}

		/// <summary>
		/// Gets or sets an expression that must evaluate to a Boolean value (1: true, 0: false). If
		/// it evaluates to "true", the object is visible in the selected region occurrence, otherwise it
		/// is invisible. If not specified, the object is always visible.
		/// </summary>
		public string Formula
		{
			get
			{
				// Stored as an expression string; it is not evaluated here.
				return GetProperty("Formula");
			}
			set
			{
				SetProperty("Formula", value);
			}
		}


		/// <summary>
		/// Gets the crosstab cell frame settings.
		/// Note: This property is not supported in Html5 projects.
		/// </summary>
		public PropertyFrameExt Frame
		{
			get
			{
				return new PropertyFrameExt(GetObject("Frame", true));
			}
		}


		/// <summary>
		/// Gets or sets the hypertext URL assigned to cells. In previews and PDF files,
		/// clicking on an object with a hypertext URL starts the associated application (e.g. the
		/// Web browser as for HTML).
		/// URLs in report templates may be expressions that are enclosed in @< > and @</ >,
		/// for example: "http://www.google.com/search?hl=en&q=@<EscapeChars(Name)>">
		/// </summary>
		public string LinkUrl
		{
			get
			{
				// The stored property name is "LinkURL", which differs in case from this member's
				// name.
				return GetProperty("LinkURL");
			}
			set
			{
				SetProperty("LinkURL", value);
			}
		}


		/// <summary>
		/// Gets the formatting settings for output values that are integers, floats, date/times, currencies or Booleans.
		/// </summary>
		public PropertyOutputFormatterBase OutputFormatter
		{
			get
			{
				// The generic formatter wrapper is handed to Helper.SafeFormatterCast, and the
				// result of that call is what is returned.
				return Helper.SafeFormatterCast(new PropertyOutputFormatterBase(GetObject("OutputFormatter", true)));

			}
		}
	}
}
