/*
 * Wraps one layer entry of a DOM layer collection and exposes its stored properties as strings
 * read and written by key. A new Layer first asks the collection to create a native item at the
 * chosen index. It then takes over that item's handle and parent and inserts itself at the same
 * index, so the collection and the DOM list stay in the same order. The internal constructor wraps
 * an item that already exists instead.
 */
using System;

namespace evrilix.ListLabel19.Dom
{
    ///<summary>Layer Object implementation</summary>
    public class Layer : DomItem {
        // Objecttype handling
        internal Layer(DomItem item) : base(item.Parent, item.Handle) { }


        /// <summary>
        /// The base constructor received IntPtr.Zero, so the handle and parent assigned here are
        /// what make the property accessors work.
        /// </summary>
        protected void Initialize(CollectionLayers layerCollection, int index)
        {
	        DomItem newItem = layerCollection.NewItem(index, "");
	        domHandle = newItem.Handle;
	        internalParentComponent = newItem.Parent;
	        layerCollection.Insert(index, this);
        }

        public Layer(CollectionLayers layerCollection)
			: base(layerCollection.DomItem.Parent, IntPtr.Zero) {
			// Using Count as the index appends the new layer at the end.
			Initialize(layerCollection, layerCollection.Count);
		}

		public Layer(CollectionLayers layerCollection, int index)
			: base(layerCollection.DomItem.Parent, IntPtr.Zero) {
			Initialize(layerCollection, index);
		}

        /// <summary>Condition for Layer</summary>
        public string Condition {
            get {
				return GetProperty("Condition");
			}
			set {
				SetProperty("Condition", value);
			}
        }

        /// <summary>Color for Layer</summary>
        public string Color {
            get {
				return GetProperty("Color");
			}
			set {
				SetProperty("Color", value);
			}
        }

        /// <summary>FromTemplate for Layer</summary>
        public string FromTemplate {
            // Read-only here; there is no setter for FromTemplate.
            get {
				return GetProperty("FromTemplate");
			}
        }

        /// <summary>Name for Layer</summary>
        public string Name {
            get {
				return GetProperty("Name");
			}
			set {
				SetProperty("Name", value);
			}
        }

        /// <summary>Visible for Layer</summary>
        public string Visible {
            get {
				return GetProperty("Visible");
			}
			set {
				SetProperty("Visible", value);
			}
        }

        /// <summary>LayerId for Layer</summary>
        public string LayerId {
            get {
				// The stored key is spelled "LayerID", not "LayerId".
				return GetProperty("LayerID");
			}
        }
    }
}
