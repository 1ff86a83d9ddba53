/*
 * Builds an options group with no header text, whose extended controls are two check boxes side by
 * side. The boxes are keyed to the same command names that the mesh subtract handler registers for
 * keeping the original bodies and keeping the cutter.
 */
namespace OblaLio.UserInterface
{
    internal sealed class HudMeshSubtractToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private ICheckBoxOption meshSubtractKeepOriginalBodies;
        private ICheckBoxOption meshSubtractKeepCutter;

        public HudMeshSubtractToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel)
            : base(extendedOptionsPanel, null, null, null, null)
        {
        }

        /// <summary>
        /// An empty header, unlike the handler's own options group, which takes its title from a
        /// resource.
        /// </summary>
        protected override string HeaderText => string.Empty;

        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            // The controls go into a new group created on the given panel, not into this builder's
            // own sub-items, so this must be called once the panel exists.
            IDynamicToolOptionsPanelGroup group = extendedOptionsPanel.CreateGroup(true);
            IOptionGroup keepBodies = group.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            meshSubtractKeepOriginalBodies = CreateCheckBox("KeepOriginalMeshBody", false);
            meshSubtractKeepCutter = CreateCheckBox("KeepCutterMeshBodySubtract", false);
            keepBodies.SubItems.Add(meshSubtractKeepOriginalBodies);
            keepBodies.SubItems.Add(meshSubtractKeepCutter);
            group.SubItems.Add(keepBodies);
        }
    }
}
