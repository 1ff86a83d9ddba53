using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Pickbox plug In for the Mesh Merge Tool
    /// </summary>
    internal class MeshMergeToolPickboxPlugin : PickboxPlugin
    {
        private readonly MeshMergeTool tool;

        /// <summary>
        /// Mesh Merge Tool Pickbox Plugin Ctor
        /// </summary>
        /// <param name="tool">Tool</param>
        /// <param name="pickBoxFilter">Pickbox Filter</param>
        public MeshMergeToolPickboxPlugin(MeshMergeTool tool, PickBoxFilter pickBoxFilter)
          : base(tool, pickBoxFilter, null, false)
        {
            this.tool = tool;
        }

        /// <summary>
        /// Selects the specified Pickbox
        /// </summary>
        /// <param name="pickBox">Pick box</param>
        /// <param name="originalSelection">Original Selection</param>
        /// <param name="pickboxSelection">Pickbox Selection</param>
        protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
        {
            // Nothing is merged when the plugin has no pick box.
            if (this.PickBox == null)
                return;

            // Only mesh targets from the box are passed on; the original selection is not used.
            tool.Merge(pickboxSelection.Where(s => (s.Target is IMesh)).Cast<ISelectionPoint>().ToList());
        }
    }
}
