/*
 * Wraps one user variable of the DOM user variable collection and exposes its Contents and Name as
 * strings stored under the same keys. A new UserVariable creates a native item at the chosen
 * index, or at the end. It then adopts the item's handle and parent and inserts itself at the same
 * index, keeping the collection and the DOM in the same order.
 */
using System;

namespace evrilix.ListLabel19.Dom
{
    ///<summary>UserVariable Object implementation</summary>
    public class UserVariable : DomItem {
        // Objecttype handling
        internal UserVariable(DomItem item) : base(item.Parent, item.Handle) { }


        protected void Initialize(CollectionUserVariables userVariableCollection, int index)
        {
	        // The handle and parent taken from the new native item replace the IntPtr.Zero passed
	        // to the base constructor.
	        DomItem newItem = userVariableCollection.NewItem(index, "");
	        domHandle = newItem.Handle;
	        internalParentComponent = newItem.Parent;
	        userVariableCollection.Insert(index, this);
        }

        public UserVariable(CollectionUserVariables userVariableCollection)
			: base(userVariableCollection.DomItem.Parent, IntPtr.Zero) {
			// Count as the index appends the variable.
			Initialize(userVariableCollection, userVariableCollection.Count);
		}

		public UserVariable(CollectionUserVariables userVariableCollection, int index)
			: base(userVariableCollection.DomItem.Parent, IntPtr.Zero) {
			Initialize(userVariableCollection, index);
		}

        /// <summary>Contents for UserVariable</summary>
        public string Contents {
            get {
				return GetProperty("Contents");
			}
			set {
				SetProperty("Contents", value);
			}
        }

        /// <summary>Name for UserVariable</summary>
        public string Name {
            get {
				return GetProperty("Name");
			}
			set {
				SetProperty("Name", value);
			}
        }
    }
}
