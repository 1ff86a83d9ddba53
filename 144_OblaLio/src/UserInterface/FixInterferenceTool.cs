/*
 * Configures a fix-interference tool on top of BaseFixTool with a FixInterferenceHandler,
 * available in both Create and Modify modes. The HUD command name depends on ApplicationHelper's
 * IsDisco flag, and the extended options add a single check box for cutting the smaller body.
 */
using System.Collections.Generic;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    class FixInterferenceTool : BaseFixTool<FixInterferenceHandler>, IHasHudViewModelInfo
    {
        public override SectionMode SupportedModes
        {
            get { return (SectionMode.Create | SectionMode.Modify); }
        }

        #region IHasHudViewModelInfo Implementation
        string IHasHudViewModelInfo.CommandName
        {
            get
            {
                if (ApplicationHelper.Instance.IsDisco)
                {
                    return "FixInterferenceTool";
                }
                return "CaeInterference";
            }
        }
        /// <summary>
        /// This get-only auto property has no initializer, so it reads as null.
        /// </summary>
        string IHasHudViewModelInfo.ToolState { get; }
        public IList<UICommand> GestureHints
        {
            // Each read returns a new empty list, and the setter discards any value given to it.
            get { return new List<UICommand>(); }
            private set { }
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // The group is built only when the options are enabled; the disable call adds and
            // removes nothing.
            if (enable)
            {
                var group = extended.CreateGroup(true);
                group.SubItems.Add(group.CreateCheckBox("FixInterferenceCutSmallerBody", false));
            }
        }
        #endregion

        public FixInterferenceTool(IInteractionWindow window) : base(window)
        {
        }
    }
}
