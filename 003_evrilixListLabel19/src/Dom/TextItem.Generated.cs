/*
 * Wraps one text item of the DOM text item collection. Contents, Size, Condition and Rotation are
 * read and written as strings. Background, Font and Position return new wrappers over nested DOM
 * objects on each call. OutputFormatter is cast to its specific subclass and returns null when the
 * item has no formatter. A new TextItem creates its native item at the given index, or at the end,
 * adopts its handle and parent, and inserts itself at the same index.
 */
using System;

namespace evrilix.ListLabel19.Dom
{
    ///<summary>TextItem Object implementation</summary>
    public class TextItem : DomItem {
        // Objecttype handling
        internal TextItem(DomItem item) : base(item.Parent, item.Handle) { }


        protected void Initialize(CollectionTextItems textRegionCollection, int index)
        {
	        // The new item's handle replaces the IntPtr.Zero given to the base constructor, so the
	        // properties below can reach the DOM.
	        DomItem newItem = textRegionCollection.NewItem(index, "");
	        domHandle = newItem.Handle;
	        internalParentComponent = newItem.Parent;
	        textRegionCollection.Insert(index, this);
        }

        public TextItem(CollectionTextItems textRegionCollection)
			: base(textRegionCollection.DomItem.Parent, IntPtr.Zero) {
			// Count as the index appends the item after all others.
			Initialize(textRegionCollection, textRegionCollection.Count);
		}

		public TextItem(CollectionTextItems textRegionCollection, int index)
			: base(textRegionCollection.DomItem.Parent, IntPtr.Zero) {
			Initialize(textRegionCollection, index);
		}

        /// <summary>Contents for TextItem</summary>
        public string Contents {
            get {
				return GetProperty("Contents");
			}
			set {
				SetProperty("Contents", value);
			}
        }

        /// <summary>OutputFormatter for TextItem</summary>
        public PropertyOutputFormatterBase OutputFormatter {
            get {
                try {
                    // Helper.SafeFormatterCast returns the subclass that matches the stored
                    // FormatterType, or the base wrapper for an unknown type.
                    return Helper.SafeFormatterCast(new PropertyOutputFormatterBase(GetObject("OutputFormatter", true)));
                }   catch(LL_UnknownProperty_Exception) {
						// If we deal with container items, the formatter is unknown althoug we wanna query it
						return null;
					}
			}
        }

        /// <summary>Size for TextItem</summary>
        public string Size {
            get {
				return GetProperty("Size");
			}
			set {
				SetProperty("Size", value);
			}
        }

        /// <summary>Condition for TextItem</summary>
        public string Condition {
            get {
				return GetProperty("Condition");
			}
			set {
				SetProperty("Condition", value);
			}
        }

        /// <summary>Rotation for TextItem</summary>
        public string Rotation {
            get {
				return GetProperty("Rotation");
			}
			set {
				SetProperty("Rotation", value);
			}
        }

        /// <summary>Background for TextItem</summary>
        public PropertyTextItemBackground Background {
            get {
				// Background, Font and Position each build a new wrapper per call over the nested
				// object of the same name.
				return new PropertyTextItemBackground(GetObject("Background", true));
			}
        }

        /// <summary>Font for TextItem</summary>
        public PropertyFontExt Font {
            get {
				return new PropertyFontExt(GetObject("Font", true));
			}
        }

        /// <summary>Position for TextItem</summary>
        public PropertyPosition Position {
            get {
				return new PropertyPosition(GetObject("Position", true));
			}
        }
    }
}
