/*
 * Wraps one template entry of the DOM template collection and exposes FileName and Condition as
 * strings. Creating a Template makes a native item at the given index, or at the end, then adopts
 * its handle and parent and inserts itself at that same index.
 */
using System;

namespace evrilix.ListLabel19.Dom
{
    ///<summary>Template Object implementation</summary>
    public class Template : DomItem {
        // Objecttype handling
        internal Template(DomItem item) : base(item.Parent, item.Handle) { }


        protected void Initialize(CollectionTemplates templateCollection, int index)
        {
	        // The new native item supplies the handle that replaces the IntPtr.Zero given to the
	        // base constructor.
	        DomItem newItem = templateCollection.NewItem(index, "");
	        domHandle = newItem.Handle;
	        internalParentComponent = newItem.Parent;
	        templateCollection.Insert(index, this);
        }

        public Template(CollectionTemplates templateCollection)
			: base(templateCollection.DomItem.Parent, IntPtr.Zero) {
			// Count as the index appends the template.
			Initialize(templateCollection, templateCollection.Count);
		}

		public Template(CollectionTemplates templateCollection, int index)
			: base(templateCollection.DomItem.Parent, IntPtr.Zero) {
			Initialize(templateCollection, index);
		}

        /// <summary>FileName for Template</summary>
        public string FileName {
            get {
				return GetProperty("FileName");
			}
			set {
				SetProperty("FileName", value);
			}
        }

        /// <summary>Condition for Template</summary>
        public string Condition {
            get {
				return GetProperty("Condition");
			}
			set {
				SetProperty("Condition", value);
			}
        }
    }
}
