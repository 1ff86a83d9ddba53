
/*
 * Builds the mesh fix-sharps expanded HUD group: two check boxes, found by command name, for
 * finding concave and convex sharps.
 */
namespace OblaLio.UserInterface
{
    internal sealed class HudMeshFixSharpsToolExpandedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public HudMeshFixSharpsToolExpandedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel)
            : base(extendedOptionsPanel)
        {
        }

        protected override string HeaderText => string.Empty;

        public void AddInputControls(IDynamicToolOptionsPanel expandedOptionsPanel)
        {
            while (true)
            {
                var group = expandedOptionsPanel.CreateGroup();
                var itemContainer = group.CreateItemContainer();
                // Each check box is bound to a command by name; its state comes from that
                // command's update handler.
                itemContainer.SubItems.Add(group.CreateCheckBox("AdditiveMfgFixSharpsFindConcave"));
                itemContainer.SubItems.Add(group.CreateCheckBox("AdditiveMfgFixSharpsFindConvex"));
                group.SubItems.Add(itemContainer);
                break;
            }
        }
    }
}
