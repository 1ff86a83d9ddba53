/*
 * Builds the cavity tool's extended HUD group holding one max-opening input with its own check
 * box, and copies that input's value into the handler's options group max opening distance when it
 * changes.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal sealed class HudFindCavityToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        readonly FindCavityHandler handler;
        public IInputOptionWithCheck maxOpeningInput;

        public HudFindCavityToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, FindCavityHandler handler)
            : base(extendedOptionsPanel)
        {
            this.handler = handler;

        }

        protected override string HeaderText => string.Empty;

        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            while (true)
            {
                var group = extendedOptionsPanel.CreateGroup();
                var itemContainer = group.CreateItemContainer();
                int i = 0;
                // The counter passes index 0 for the only input in the container.
                this.maxOpeningInput = CreateSelfContainedCheckBoxTextInput(itemContainer.SubItems, OptionValueType.Positive, handler, i++, "FindCavityOptionMaxOpening");
                this.maxOpeningInput.OverlayHelpId = "FindCavityOptionMaxOpening";
                group.SubItems.Add(itemContainer);
                break;
            }
        }
        /// <summary>
        /// Copies the HUD value into the handler's options group; it returns without change while
        /// the handler or its options group is missing.
        /// </summary>
        public void SpaceSamplingInput_ValueChanged(object sender, System.EventArgs e)
        {
            while (true)
            {
                if ((handler == null))
                {
                    return;
                }
                if ((handler.OptionsGroup == null))
                {
                    return;
                }
                handler.OptionsGroup.MaxOpeningDistance.Value = maxOpeningInput.Value;
                break;
            }
        }
    }
}
