/*
 * Adds one precision spin input for the HUD measure tool. AddInputControls makes a group on the
 * given panel and puts the input in a vertical container. It keeps the input in
 * hudLengthPrecisionOverride and adds the container to this group's own items. Each call replaces
 * the field.
 */
using DevComponents.DotNetBar;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    sealed class HudMeasureToolCommonOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public ISpinInputOption hudLengthPrecisionOverride;

        public HudMeasureToolCommonOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel) :
            base(extendedOptionsPanel)
        {
        }

        public void AddInputControls(IDynamicToolOptionsPanel extendedOption, WindowTool tool)
        {
            IDynamicToolOptionsPanelGroup builder = extendedOption.CreateGroup(true);
            IOptionGroup group = builder.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            hudLengthPrecisionOverride = builder.CreateIntegerSpinInput(group.SubItems,
                delegate { return Resources.Precision; },
                tool, 0, 0, 8, 0);
            this.SubItems.Add(group);
        }

        protected override string HeaderText
        {
            get { return string.Empty; }
        }
    }
}
