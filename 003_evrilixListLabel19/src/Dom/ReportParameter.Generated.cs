/*
 * Wraps one report parameter of the DOM report parameter collection and exposes its settings as
 * strings under their property keys. DefaultValues and Source return wrappers over nested DOM
 * objects, and ControlType converts to and from LlDomControlType. A new parameter creates its
 * native item at the given index, or at the end when no index is given. It then takes over that
 * item's handle and parent and joins the collection at the same position.
 */
using System;

namespace evrilix.ListLabel19.Dom
{
    ///<summary>ReportParameter Object implementation</summary>
    public class ReportParameter : DomItem {
        // Objecttype handling
        internal ReportParameter(DomItem item) : base(item.Parent, item.Handle) { }


        protected void Initialize(CollectionReportParameters reportParametersCollection, int index)
        {
	        // The native item is created first, so the handle and parent assigned afterwards
	        // replace the IntPtr.Zero given to the base constructor.
	        DomItem newItem = reportParametersCollection.NewItem(index, "");
	        domHandle = newItem.Handle;
	        internalParentComponent = newItem.Parent;
	        reportParametersCollection.Insert(index, this);
        }

        public ReportParameter(CollectionReportParameters reportParametersCollection)
			: base(reportParametersCollection.DomItem.Parent, IntPtr.Zero) {
			// Count as the index appends the new parameter.
			Initialize(reportParametersCollection, reportParametersCollection.Count);
		}

		public ReportParameter(CollectionReportParameters reportParametersCollection, int index)
			: base(reportParametersCollection.DomItem.Parent, IntPtr.Zero) {
			Initialize(reportParametersCollection, index);
		}

        /// <summary>AllowBlank for ReportParameter</summary>
        public string AllowBlank {
            get {
				return GetProperty("AllowBlank");
			}
			set {
				SetProperty("AllowBlank", value);
			}
        }

        /// <summary>AllowMultipleValues for ReportParameter</summary>
        public string AllowMultipleValues {
            get {
				return GetProperty("AllowMultipleValues");
			}
			set {
				SetProperty("AllowMultipleValues", value);
			}
        }

        /// <summary>AllowNull for ReportParameter</summary>
        public string AllowNull {
            get {
				// The stored key is spelled "AllowNULL".
				return GetProperty("AllowNULL");
			}
			set {
				SetProperty("AllowNULL", value);
			}
        }

        /// <summary>DefaultValues for ReportParameter</summary>
        public PropertyDefaultValues DefaultValues {
            get {
				// Each read builds a new wrapper over the nested "DefaultValues" object.
				return new PropertyDefaultValues(GetObject("DefaultValues", true));
			}
        }

        /// <summary>Id for ReportParameter</summary>
        public string Id {
            get {
				// Read-only: the "ID" key has no setter here.
				return GetProperty("ID");
			}
        }

        /// <summary>Identifier for ReportParameter</summary>
        public string Identifier {
            get {
				return GetProperty("Identifier");
			}
			set {
				SetProperty("Identifier", value);
			}
        }

        /// <summary>ParentId for ReportParameter</summary>
        public string ParentId {
            get {
				// The stored key is "ParentID".
				return GetProperty("ParentID");
			}
			set {
				SetProperty("ParentID", value);
			}
        }

        /// <summary>Prompt for ReportParameter</summary>
        public string Prompt {
            get {
				return GetProperty("Prompt");
			}
			set {
				SetProperty("Prompt", value);
			}
        }

        /// <summary>Source for ReportParameter</summary>
        public PropertySource Source {
            get {
				// Same pattern as DefaultValues, for the nested "Source" object.
				return new PropertySource(GetObject("Source", true));
			}
        }

        /// <summary>Tooltip for ReportParameter</summary>
        public string Tooltip {
            get {
				return GetProperty("Tooltip");
			}
			set {
				SetProperty("Tooltip", value);
			}
        }

        /// <summary>ControlType for ReportParameter</summary>
        public LlDomControlType ControlType {
            get {
                // Convert.ToInt32 turns a null string into 0 and throws a FormatException for
                // non-numeric text. The number is cast to the enum without checking that a member
                // has that value.
                return (LlDomControlType)Convert.ToInt32(GetProperty("ControlType"));
			}
			set {
				// Stores the enum's numeric value as text, which the getter reads back.
				SetProperty("ControlType", Convert.ToInt32(value).ToString());
			}
        }

        /// <summary>Visible for ReportParameter</summary>
        public string Visible {
            get {
				return GetProperty("Visible");
			}
			set {
				SetProperty("Visible", value);
			}
        }
    }
}
