/*
 * Provides the HUD for the short-edges fix tool, backed by a FixShortEdgesHandler. The primary
 * panel holds one positive-distance input seeded from Handler.Distance. Each edit stores the new
 * value in Handler.Distance and then runs the handler's options-group change handler. The extended
 * panel only creates an empty group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OblaLio;
using OblaLio.Commands;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool for running checks for edges with small lengths
    /// Conforms to the tool framework
    /// </summary>
    class FixShortEdgesTool : BaseFixTool<FixShortEdgesHandler>, IHasHudViewModelInfo
    {
        /// <summary>
        /// Created when the primary panel is enabled and used again when it is disabled; disabling
        /// only unhooks its event.
        /// </summary>
        private INumericInputOption distanceInputHud;

        #region Constructor

        /// <summary>
        /// Tool constructor
        /// </summary>
        /// <param name="window">The window in which this tool is used</param>
        public FixShortEdgesTool(IInteractionWindow window)
            : base(window)
        { }

        #endregion Constructor

        #region IHasHudViewModelInfo Implementation

        string IHasHudViewModelInfo.CommandName
        {
            get
            {
                return "FixShortEdgesTool";
            }
        }

        /// <summary>
        /// A getter-only auto property that no constructor assigns, so it stays null.
        /// </summary>
        string IHasHudViewModelInfo.ToolState { get; }

        #endregion IHasHudViewModelInfo Implementation

        #region IHasHudViewModelInfo Implementation

        /// <summary>
        /// A new empty list is built on each get, and the private setter discards its value.
        /// </summary>
        public IList<UICommand> GestureHints
        {
            get
            {
                return new List<UICommand>();
            }
            private set
            {
                ;
            }
        }

        #endregion IHasHudViewModelInfo Implementation

        #region HUD Implementation

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {

            if (enable)
            {
                // Distance
                IDynamicToolOptionsPanelGroup group = primaryOptionsPanel.CreateGroup(true);
                distanceInputHud = group.CreateTextInput(group.SubItems,
                    OptionValueType.PositiveDistance,
                    () => Properties.Resources.FindFixMaximumLengthLabel1, Handler, 0, 0, false, false);
                distanceInputHud.OverlayHelpId = "FixShortEdgesToolMaximumDistance";
                // Starting from Handler.Distance keeps the HUD in step with the handler's current
                // limit.
                distanceInputHud.SetValue(Handler.Distance);
                distanceInputHud.ValueChanged += new EventHandler(distanceInputHud_ValueChanged);
            }
            else
            {
                distanceInputHud.ValueChanged -= new EventHandler(distanceInputHud_ValueChanged);
            }
        }

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (!enable)
            {
                return;
            }

            // The group is created and left empty.
            extended.CreateGroup(true);

        }

        #endregion HUD Implementation

        #region Event Handlers - HUD

        /// <summary>
        /// Handler.Distance is set before the handler's change method runs, so the new value is
        /// already stored when that method runs.
        /// </summary>
        public void distanceInputHud_ValueChanged(object sender, EventArgs e)
        {
            Handler.Distance = distanceInputHud.Value;
            Handler.optionsGroup_ValueChanged(sender, e);
        }

        #endregion
    }
}
