using System;
using System.Collections;
using System.ComponentModel;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// A user defined action shown as a menu item in the Designer. ExecuteAction is raised when
    /// the item is chosen, GetActionState when the Designer asks whether it is available.
    /// </summary>
    public class DesignerAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="menuText">Text of the menu item.</param>
        /// <param name="menuHierarchy">Menu path the item is placed under.</param>
        /// <param name="tooltipText">Tooltip of the item.</param>
        /// <param name="iconId">Id of the icon shown with the item.</param>
        public DesignerAction(string menuText, string menuHierarchy, string tooltipText, int iconId)
        {
            MenuText = menuText;
            MenuHierarchy = menuHierarchy;
            TooltipText = tooltipText;
            IconId = iconId;
        }

        public string MenuText { get; set; }

        public string MenuHierarchy { get; set; }

        public string TooltipText { get; set; }

        public int IconId { get; set; }

        /// <summary>
        /// The menu id the action got at the last designer start; the engine reports selections and
        /// state queries under this id.
        /// </summary>
        [Browsable(false)]
        public int MenuId { get; internal set; }

        /// <summary>
        /// Raised when the action is chosen in the Designer.
        /// </summary>
        public event EventHandler<EventArgs> ExecuteAction;

        /// <summary>
        /// Raised when the Designer asks for the action's state.
        /// </summary>
        public event EventHandler<GetActionStateEventArgs> GetActionState;

        /// <summary>
        /// Registers the action with the Designer of the given component under MenuId.
        /// </summary>
        internal void AddAction(ListLabel parent)
        {
            parent.Core.LlDesignerAddAction(MenuId, 0, MenuText, MenuHierarchy, TooltipText, IconId, IntPtr.Zero);
        }

        protected internal virtual void OnExecuteAction(EventArgs e)
        {
            EventHandler<EventArgs> handler = ExecuteAction;
            if (handler != null)
                handler(this, e);
        }

        protected internal virtual void OnGetActionState(GetActionStateEventArgs e)
        {
            EventHandler<GetActionStateEventArgs> handler = GetActionState;
            if (handler != null)
                handler(this, e);
        }
    }

    /// <summary>
    /// Carries the state a GetActionState handler reports for its action.
    /// </summary>
    public class GetActionStateEventArgs : EventArgs
    {
        public GetActionStateEventArgs(LlActionState actionState)
        {
            ActionState = actionState;
        }

        public LlActionState ActionState { get; set; }
    }

    /// <summary>
    /// The designer actions of a component, in the order their menu ids are assigned.
    /// </summary>
    public class DesignerActionCollection : CollectionBase
    {
        public DesignerAction this[int index]
        {
            get { return (DesignerAction)List[index]; }
            set { List[index] = value; }
        }

        public int Add(DesignerAction value)
        {
            return List.Add(value);
        }

        public void Remove(DesignerAction value)
        {
            List.Remove(value);
        }
    }
}
