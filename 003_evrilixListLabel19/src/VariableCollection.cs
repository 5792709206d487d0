using System;
using System.Collections.Generic;

namespace evrilix.ListLabel19 {
    ///<exclude/>
    public class VariableCollection: ElementBaseCollection {

		#region Constructors

        /// <summary>
        /// Wraps report variables; names are handed to the engine only when the loaded layout uses
        /// them.
        /// </summary>
        public VariableCollection(ListLabel ll) :
            base(ll) { }

		#endregion //Constructors

		#region Methods

        /// <summary>
        /// Overridden. Return an enumerator for the collection
        /// </summary>
        /// <returns>The enumerator</returns>
        public override ElementBaseEnumerator GetEnumerator() {
            // Each enumeration step builds a fresh Variable from the current name and value in
            // m_Values.
            return new VariableEnumerator(m_LL, m_Values);
        }

        /// <summary>
        /// Overridden. Clear all data from the collection.
        /// </summary>
        public override void Clear() {
            // Resets the engine's variable definitions before the base class drops the stored
            // values, so the two stay in step.
            m_LL.Core.LlDefineVariableStart();
            base.Clear();
        }

        /// <summary>
        /// Overridden. Define a LL element.
        /// </summary>
        /// <param name="name">Name of the Element</param>
        /// <param name="value">Value of the Field</param>
        protected override void DefineElement(string name, string value) {
            // Plain string values default to the Text field type.
            DefineElement(name, value, LlFieldType.Text);
        }

        /// <summary>
        /// Overridden. Define a LL element with a given field type.
        /// </summary>
        /// <param name="name">Element Name</param>
        /// <param name="value">Field Value</param>
        /// <param name="fieldType">The field type of the element</param>
        protected override void DefineElement(string name, string value, LlFieldType fieldType) {
            // Unused variables are skipped, so neither the dictionary nor the engine ever hears of
            // them. The check runs on every define, so a variable added before the layout is known
            // only reaches the engine if this is called again later.
            bool isUsed = m_LL.Core.LlPrintIsVariableUsed(name);
            if (isUsed) {
                // The name goes into the identifier dictionary before the engine definition, and
                // only for used variables.
                m_LL.Dictionary.Identifiers.AddComplex(name);
                m_LL.Core.LlDefineVariableExt(name, value, fieldType);
            }
        }

        /// <summary>
        /// Handle variant of the define: same used-only rule, but the value is passed as a native
        /// handle, not as text.
        /// </summary>
        protected override void DefineElement(string name, IntPtr value, LlFieldType fieldType) {
            bool isUsed = m_LL.Core.LlPrintIsVariableUsed(name);
            if (isUsed) {
                m_LL.Dictionary.Identifiers.AddComplex(name);
                m_LL.Core.LlDefineVariableExtHandle(name, value, fieldType);
            }
        }

        /// <summary>
        /// Adding a user object Element to the collection
        /// </summary>
        /// <param name="name">Name of the Element</param>
        /// <param name="value">Value of the Element</param>
        /// <param name="withDialog">Does a user object use a dialog</param>
        public virtual void AddUserObject(string name, string value, bool withDialog) {
            // The dialog flag only selects the field type. No handlers are registered here, so
            // draw and edit callbacks must be wired elsewhere.
            if (withDialog) {
                AddElement(name, value, LlFieldType.Drawing_UserObject_Dialog);
            } else {
                AddElement(name, value, LlFieldType.Drawing_UserObject);
            }
        }

        /// <summary>
        /// Adding a user object Element to the collection by adding the draw and dialog
        /// handlers (delegates) directly to the element.
        /// </summary>
        /// <param name="name">Name of the user object</param>
        /// <param name="value">Value of the user object</param>
        /// <param name="drawHandler">Delegate to draw the user object</param>
        /// <param name="dialogHandler">Delegate to process the edit dialog for the user object</param>
        public virtual void AddUserObject(string name, string value, DrawUserObjectHandler drawHandler, EditUserObjectHandler dialogHandler) {
            // Handlers are keyed by the lower-cased name, so names differing only in case share
            // one slot, and a later call replaces an earlier handler. A null handler leaves any
            // existing entry untouched.
            if (drawHandler != null) {
                m_LL._userObjects[name.ToLower()] = drawHandler;
            }

            // Without a dialog handler the object is registered as drawing-only, even if an older
            // dialog handler is still stored under the same name.
            if (dialogHandler != null) {
                m_LL._userObjectsDialogs[name.ToLower()] = dialogHandler;
                AddElement(name, value, LlFieldType.Drawing_UserObject_Dialog);
            } else {
                AddElement(name, value, LlFieldType.Drawing_UserObject);
            }
        }

		#endregion //Methods

    } // End of VariableCollection
}
