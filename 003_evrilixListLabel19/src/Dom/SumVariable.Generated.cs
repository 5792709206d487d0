/*
 * Wraps one sum variable of the DOM sum variable collection and exposes Contents, Name and
 * IsPageSum as strings stored under the same keys. A new SumVariable asks the collection for a
 * native item at the chosen index, or at the end. It then adopts that item's handle and parent and
 * inserts itself at the same index, so both lists keep the same order.
 */
using System;

namespace evrilix.ListLabel19.Dom
{
    ///<summary>SumVariable Object implementation</summary>
    public class SumVariable : DomItem {
        // Objecttype handling
        internal SumVariable(DomItem item) : base(item.Parent, item.Handle) { }


        /// <summary>
        /// Adopting the handle here replaces the IntPtr.Zero passed to the base constructor; until
        /// this runs, the property accessors have no DOM object behind them.
        /// </summary>
        protected void Initialize(CollectionSumVariables sumVariableCollection, int index)
        {
	        DomItem newItem = sumVariableCollection.NewItem(index, "");
	        domHandle = newItem.Handle;
	        internalParentComponent = newItem.Parent;
	        sumVariableCollection.Insert(index, this);
        }

        public SumVariable(CollectionSumVariables sumVariableCollection)
			: base(sumVariableCollection.DomItem.Parent, IntPtr.Zero) {
			// Count as the index appends the variable at the end.
			Initialize(sumVariableCollection, sumVariableCollection.Count);
		}

		public SumVariable(CollectionSumVariables sumVariableCollection, int index)
			: base(sumVariableCollection.DomItem.Parent, IntPtr.Zero) {
			Initialize(sumVariableCollection, index);
		}

        /// <summary>Contents for SumVariable</summary>
        public string Contents {
            get {
				return GetProperty("Contents");
			}
			set {
				SetProperty("Contents", value);
			}
        }

        /// <summary>Name for SumVariable</summary>
        public string Name {
            get {
				return GetProperty("Name");
			}
			set {
				SetProperty("Name", value);
			}
        }

        /// <summary>IsPageSum for SumVariable</summary>
        public string IsPageSum {
            get {
				return GetProperty("IsPageSum");
			}
			set {
				SetProperty("IsPageSum", value);
			}
        }
    }
}
