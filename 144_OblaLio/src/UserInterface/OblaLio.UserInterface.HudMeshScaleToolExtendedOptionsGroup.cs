/*
 * Builds an options group with no header text that holds three axis check boxes (X, Y and Z) in
 * one horizontal row. The constructor only hands the panel to the base builder. The check boxes
 * and their container exist only after AddInputControls runs, and that method builds them in a new
 * group on whatever panel it is given.
 */
namespace OblaLio.UserInterface
{
    // Extended options for hud mesh scale tool.
    internal sealed class HudMeshScaleToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// These three stay null until AddInputControls has run.
        /// </summary>
        private ICheckBoxOption scaleXAxisItem;
        private ICheckBoxOption scaleYAxisItem;
        private ICheckBoxOption scaleZAxisItem;

        public HudMeshScaleToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel)
            : base(extendedOptionsPanel)
        {
        }

        protected override string HeaderText
        {
            get { return string.Empty; }
        }

        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            // This group comes from the panel passed to AddInputControls, which need not be the
            // one given to the constructor.
            var itemContainer = extendedOptionsPanel.CreateGroup(true);

            var leftCornerContainer = itemContainer.CreateItemContainer(OptionGroupOrientation.Horizontal);

            // The check boxes are created by the outer group but added to the horizontal container
            // below, so they lay out side by side in X, Y, Z order.
            scaleXAxisItem = itemContainer.CreateCheckBox("ScaleXDirectionCheckBox");
            scaleYAxisItem = itemContainer.CreateCheckBox("ScaleYDirectionCheckBox");
            scaleZAxisItem = itemContainer.CreateCheckBox("ScaleZDirectionCheckBox");

            leftCornerContainer.SubItems.Add(scaleXAxisItem);
            leftCornerContainer.SubItems.Add(scaleYAxisItem);
            leftCornerContainer.SubItems.Add(scaleZAxisItem);

            // The row container is attached to the group only after it has been filled.
            itemContainer.SubItems.Add(leftCornerContainer);
        }
    }
}
