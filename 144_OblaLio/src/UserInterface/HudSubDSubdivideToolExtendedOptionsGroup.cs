/*
 * Builds a headerless extended options group that holds one horizontal container with a numeric
 * cut-count input, and stores that input on the subdivide handler. AddInputControls must run after
 * construction. It creates the group, the container and the input, limits the value to 1 through
 * 5, and only then adds the container to the group.
 */
namespace OblaLio.UserInterface
{
    internal sealed class HudSubDSubdivideToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly SubDSubdivideHandler _handler;

        private IDynamicToolOptionsPanelGroup _extendedOptions;
        
        public HudSubDSubdivideToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, SubDSubdivideHandler handler) : base(extendedOptionsPanel,null,null,null,null)
        {
            _handler = handler;
        }


        protected override string HeaderText => string.Empty;

        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            int itemIndex = 0;
            const int columnIndex = 0;
            _extendedOptions = extendedOptionsPanel.CreateGroup(true);
            IOptionGroup container = _extendedOptions.CreateItemContainer(OptionGroupOrientation.ForcedHorizontal, false);
            // The handler later reads this input's Value when it builds the subdivide command.
            // itemIndex++ passes 0 here and then advances.
            _handler.SubDSubdivideCutCount = _extendedOptions.CreateTextInputWithDefault(container.SubItems, OptionValueType.Numeric, () => Properties.Resources.SubDSubdivideToolOptionsCutCountLabel, _handler, itemIndex++, columnIndex, true, true);
            _handler.SubDSubdivideCutCount.MinimumValue = 1;
            _handler.SubDSubdivideCutCount.MaximumValue = 5;
            ((IDynamicToolOptionsPanelGroup)_extendedOptions).SubItems.Add((IOption)container);
        }
    }
}
