/*
 * Builds the find-sharps extended HUD group: two check boxes bound by command name to the concave
 * and convex commands that FindSharpsHandler registers, so ticking one toggles the setting and
 * reruns the search.
 */
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    internal sealed class HudFindSharpsToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly FindSharpsHandler handler;

        public HudFindSharpsToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, FindSharpsHandler handler)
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
                // The check boxes are created from command names, so their state comes from those
                // commands' update handlers.
                ICheckBoxOption FindConcave = group.CreateCheckBox("FindSharpEdgesConcaveOption");
                ICheckBoxOption FindConvex = group.CreateCheckBox("FindSharpEdgesConvexOption");
                itemContainer.SubItems.Add(FindConcave);
                itemContainer.SubItems.Add(FindConvex);
                group.SubItems.Add(itemContainer);
                break;
            }
        }
    }
}
