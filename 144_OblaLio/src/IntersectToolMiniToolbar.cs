using OblaLio.UICommands;

namespace OblaLio
{
    /// <summary>
    /// Mini toolbar of the intersect tool: its two modes (make solids, make curves) and the merge
    /// option, added by name.
    /// </summary>
    class IntersectToolMiniToolbar : DynamicMiniToolbar
    {
        public IntersectToolMiniToolbar()
        {
            ItemContainer.AddButton("IntersectMakeSolids");
            ItemContainer.AddButton("IntersectMakeCurves");
            ItemContainer.AddButton("IntersectMergeBodies");
        }
    }
}
