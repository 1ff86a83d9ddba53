/*
 * Builds the extended options panel for FacetsExtendSelectionTool, which has one numeric text
 * input. That input is shown only when the tool's isFacetExtendSelection flag is set.
 */
namespace OblaLio.UserInterface
{
    internal sealed class HudFacetsExtendSelectionExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public INumericInputOption sampleSpacingInput;

        /// <summary>
        /// Passes only the panel to the base builder; the other four arguments are null.
        /// </summary>
        public HudFacetsExtendSelectionExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel)
            : base(extendedOptionsPanel, null, null, null, null)
        {
        }

        protected override string HeaderText { get { return string.Empty; } }

        /// <summary>
        /// The input is created in the builder's own SubItems list with index 0, while an empty
        /// horizontal container is added to the new group.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel, FacetsExtendSelectionTool tool)
        {
            IDynamicToolOptionsPanelGroup group = extendedOptionsPanel.CreateGroup(true);
            IOptionGroup container = group.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            int index = 0;

            sampleSpacingInput = CreateTextInput(SubItems, OptionValueType.Number, () => Properties.Resources.FacetsExtendSelectionAngleTolOptionLabel, tool, index++, 0, false, false, null, null);
            group.SubItems.Add(container);

            if (!tool.isFacetExtendSelection)
                sampleSpacingInput.Visible = false;
        }
    }
}
