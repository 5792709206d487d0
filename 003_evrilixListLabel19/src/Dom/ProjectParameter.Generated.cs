/*
 * Wraps a named project parameter in the DOM project parameter collection. The parameter name
 * doubles as the object type passed to NewItem and is kept as InternalObjectType. A new parameter
 * is always created and inserted at position 0, never appended. ParameterType converts between the
 * stored numeric string and LlProjectParameterFlag.
 */
using System;

namespace evrilix.ListLabel19.Dom
{
    ///<summary>ProjectParameter Object implementation</summary>
    public class ProjectParameter : DomItem {
        // Objecttype handling
        internal ProjectParameter(DomItem item, string parameterName) : base(item.Parent, item.Handle) { InternalObjectType = parameterName; }


        protected void Initialize(CollectionProjectParameters projectParameterCollection, string parameterName)
        {
	        // Index 0 is fixed, so each new parameter goes to the front of both the DOM list and
	        // the collection.
	        DomItem newItem = projectParameterCollection.NewItem(0, parameterName);
	        domHandle = newItem.Handle;
	        internalParentComponent = newItem.Parent;
	        projectParameterCollection.Insert(0, this);
	        InternalObjectType = parameterName;
        }

        public ProjectParameter(CollectionProjectParameters projectParameterCollection, string parameterName)
			: base(projectParameterCollection.DomItem.Parent, IntPtr.Zero) {
			Initialize(projectParameterCollection, parameterName);
		}

        /// <summary>Name for ProjectParameter</summary>
        public string Name {
            // Read-only here; the name is fixed by the parameterName given at creation.
            get {
				return GetProperty("Name");
			}
        }

        /// <summary>ParameterType for ProjectParameter</summary>
        public LlProjectParameterFlag ParameterType {
            get {
                // The stored text must parse as an Int32, or a FormatException is thrown. For
                // example, "2" becomes the enum member whose value is 2. Enum.Parse on a numeric
                // string also accepts numbers that no named member has.
                return (LlProjectParameterFlag)Enum.Parse(typeof(LlProjectParameterFlag),string.Format("{0}",Int32.Parse(GetProperty("ParameterType"))));
			}
			set {
				// Writes the enum's underlying integer as decimal text, the format the getter
				// parses back.
				SetProperty("ParameterType", string.Format("{0}",(int)value));
			}
        }

        /// <summary>Contents for ProjectParameter</summary>
        public string Contents {
            get {
				return GetProperty("Contents");
			}
			set {
				SetProperty("Contents", value);
			}
        }
    }
}
