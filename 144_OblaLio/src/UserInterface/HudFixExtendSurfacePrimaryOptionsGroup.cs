namespace OblaLio.UserInterface
{
    /// <summary>
    /// HUD copy of the extendable-surfaces search distance. Its changes reach the handler through
    /// this group's ValueChanged, which keeps the options-panel distance in step.
    /// </summary>
    internal sealed class HudFixExtendSurfacePrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public INumericInputOption primaryMaxDistanceInput;

        public HudFixExtendSurfacePrimaryOptionsGroup(IDynamicToolOptionsPanel primaryOptionsPanel)
            : base(primaryOptionsPanel)
        {
        }

        public void AddInputControls(IHasIsActive handler)
        {
            primaryMaxDistanceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Properties.Resources.FindFixMaximumDistanceLabel, handler, 0);
        }

        protected override string HeaderText => string.Empty;
    }
}
