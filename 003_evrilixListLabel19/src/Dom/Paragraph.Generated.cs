/*
 * Wraps one paragraph of a DOM paragraph collection. Plain settings are read and written as
 * strings under their property keys. Font, Wrapping and OutputFormatter return wrappers around
 * nested DOM objects instead. Creating a Paragraph allocates the native item at the given index,
 * or at the end when no index is given. It then takes over the item's handle and parent and
 * inserts itself into the collection at that same index.
 */
using System;

namespace evrilix.ListLabel19.Dom
{
    ///<summary>Paragraph Object implementation</summary>
    public class Paragraph : DomItem {
        // Objecttype handling
        internal Paragraph(DomItem item) : base(item.Parent, item.Handle) { }


        /// <summary>
        /// Replaces the IntPtr.Zero handle passed to the base constructor with the handle of the
        /// newly created native item.
        /// </summary>
        protected void Initialize(CollectionParagraphs paragraphCollection, int index)
        {
	        DomItem newItem = paragraphCollection.NewItem(index, "");
	        domHandle = newItem.Handle;
	        internalParentComponent = newItem.Parent;
	        paragraphCollection.Insert(index, this);
        }

        public Paragraph(CollectionParagraphs paragraphCollection)
			: base(paragraphCollection.DomItem.Parent, IntPtr.Zero) {
			// Passing Count as the index appends the paragraph after all existing ones.
			Initialize(paragraphCollection, paragraphCollection.Count);
		}

		public Paragraph(CollectionParagraphs paragraphCollection, int index)
			: base(paragraphCollection.DomItem.Parent, IntPtr.Zero) {
			Initialize(paragraphCollection, index);
		}

        /// <summary>Adjusted for Paragraph</summary>
        public string Adjusted {
            get {
				return GetProperty("Adjusted");
			}
			set {
				SetProperty("Adjusted", value);
			}
        }

        /// <summary>Alignment for Paragraph</summary>
        public string Alignment {
            get {
				return GetProperty("Alignment");
			}
			set {
				SetProperty("Alignment", value);
			}
        }

        /// <summary>Condition for Paragraph</summary>
        public string Condition {
            get {
				return GetProperty("Condition");
			}
			set {
				SetProperty("Condition", value);
			}
        }

        /// <summary>Contents for Paragraph</summary>
        public string Contents {
            get {
				return GetProperty("Contents");
			}
			set {
				SetProperty("Contents", value);
			}
        }

        /// <summary>Font for Paragraph</summary>
        public PropertyFontExt Font {
            // Each call builds a new PropertyFontExt over the nested "Font" object, so edits made
            // through it go to the DOM rather than to a cached copy.
            get {
				return new PropertyFontExt(GetObject("Font", true));
			}
        }

        /// <summary>LineSpacing for Paragraph</summary>
        public string LineSpacing {
            get {
				return GetProperty("LineSpacing");
			}
			set {
				SetProperty("LineSpacing", value);
			}
        }

        /// <summary>Wrapping for Paragraph</summary>
        public PropertyParagraphWrapping Wrapping {
            get {
				// Same pattern as Font, for the nested "Wrapping" object.
				return new PropertyParagraphWrapping(GetObject("Wrapping", true));
			}
        }

        /// <summary>OutputFormatter for Paragraph</summary>
        public PropertyOutputFormatterBase OutputFormatter {
            get {
				// The formatter is passed through Helper.SafeFormatterCast. The caller therefore
				// receives the subclass that matches the stored FormatterType, or the base wrapper
				// when the type is unknown.
				return Helper.SafeFormatterCast(new PropertyOutputFormatterBase(GetObject("OutputFormatter", true)));
			}
        }

        /// <summary>OptimizeSpaces for Paragraph</summary>
        public string OptimizeSpaces {
            get {
				return GetProperty("OptimizeSpaces");
			}
			set {
				SetProperty("OptimizeSpaces", value);
			}
        }

        /// <summary>ParagraphSpacing for Paragraph</summary>
        public string ParagraphSpacing {
            get {
				return GetProperty("ParagraphSpacing");
			}
			set {
				SetProperty("ParagraphSpacing", value);
			}
        }

        /// <summary>TabAlignment for Paragraph</summary>
        public string TabAlignment {
            get {
				return GetProperty("TabAlignment");
			}
			set {
				SetProperty("TabAlignment", value);
			}
        }

        /// <summary>TabPosition for Paragraph</summary>
        public string TabPosition {
            get {
				return GetProperty("TabPosition");
			}
			set {
				SetProperty("TabPosition", value);
			}
        }

        /// <summary>Unerasable for Paragraph</summary>
        public string Unerasable {
            get {
				return GetProperty("Unerasable");
			}
			set {
				SetProperty("Unerasable", value);
			}
        }
    }
}
