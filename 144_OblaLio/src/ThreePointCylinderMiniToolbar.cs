using OblaLio.UICommands;

namespace OblaLio
{
    /// <summary>
    /// Mini toolbar of the 3D sketch geometry tools: whether the new solid adds, cuts or stays
    /// independent, the tool's three pull commands, added by name.
    /// </summary>
    class ThreePointCylinderMiniToolbar : DynamicMiniToolbar
    {
        public ThreePointCylinderMiniToolbar()
        {
            ItemContainer.AddButton("PullAdd");
            ItemContainer.AddButton("PullCut");
            ItemContainer.AddButton("PullIndependent");
        }
    }
}
