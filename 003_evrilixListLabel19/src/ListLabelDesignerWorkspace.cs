using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// Restrictions applied to the Designer each time it is started: prohibited actions and
    /// functions, and objects that may not be edited.
    /// </summary>
    public class ListLabelDesignerWorkspace
    {
        private readonly Collection<LlDesignerAction> _prohibitedActions = new Collection<LlDesignerAction>();
        private readonly Collection<string> _prohibitedFunctions = new Collection<string>();
        private readonly Collection<string> _readOnlyObjects = new Collection<string>();

        /// <summary>
        /// Constructor; the workspace belongs to the given component.
        /// </summary>
        /// <param name="parent">The ListLabel parent object.</param>
        public ListLabelDesignerWorkspace(ListLabel parent)
        {
        }

        /// <summary>
        /// Designer actions (menu items and toolbar buttons) that are not available.
        /// </summary>
        [Description("Designer actions that are not available.")]
        public Collection<LlDesignerAction> ProhibitedActions
        {
            get { return _prohibitedActions; }
        }

        /// <summary>
        /// Names of formula functions that are not offered in the Designer.
        /// </summary>
        [Description("Formula functions that are not offered in the Designer.")]
        public Collection<string> ProhibitedFunctions
        {
            get { return _prohibitedFunctions; }
        }

        /// <summary>
        /// Names of objects that cannot be edited in the Designer.
        /// </summary>
        [Description("Objects that cannot be edited in the Designer.")]
        public Collection<string> ReadOnlyObjects
        {
            get { return _readOnlyObjects; }
        }
    }
}
