/*
 * Adds one check-box-with-value input for the small-area threshold to an extended tool options
 * panel, and copies its value into the small-area input of the handler's own options group.
 * AddInputControls builds the control and must run before IgnoreSmallAreaInput_ValueChanged,
 * because the handler reads the field that it sets. The value moves one way only, from this group
 * to the handler's panel.
 */
#region using directives
using System;
using System.Drawing.Imaging;
using RalvoLio.ViewModels;
using OblaLio.UICommands;
#endregion

namespace OblaLio.UserInterface
{
    internal sealed class HudMeshOverhangToolExtendedOptionsGroup :
    DynamicToolOptionsPanelGroupBuilder
    {
        public HudMeshOverhangToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshOverhangHandler handler)
            : base(extendedOptionsPanel)
        {
            this.handler = handler;
        }

        protected override string HeaderText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Builds a group, puts a vertical item container in it, creates the input as item 0 bound
        /// to the handler, and then adds the container to the group.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            IDynamicToolOptionsPanelGroup extendedOptionitemContainer = extendedOptionsPanel.CreateGroup(true);

            var optionItemGroup = extendedOptionitemContainer.CreateItemContainer(OptionGroupOrientation.Vertical, false);

            ignoreSmallAreaInput = CreateSelfContainedCheckBoxTextInput(optionItemGroup.SubItems, OptionValueType.Real, handler, 0, "MeshOverhangIgnoreSmallArea");
            ignoreSmallAreaInput.OverlayHelpId = "MeshOverhangIgnoreSmallArea";
            extendedOptionitemContainer.SubItems.Add(optionItemGroup);
        }

        /// <summary>
        /// Ends early when there is no handler or the handler's options group has not been created
        /// yet, so an event that fires before the tool options exist does nothing.
        /// </summary>
        public void IgnoreSmallAreaInput_ValueChanged(object sender, EventArgs e)
        {
            if (handler == null) return;
            if (handler.OptionsGroup == null) return;
            handler.OptionsGroup.IgnoreSmallAreaInput.Value = this.ignoreSmallAreaInput.Value;
        }
        private MeshOverhangHandler handler;
        private IInputOptionWithCheck ignoreSmallAreaInput;
    }
}
