/*
 * Narrows a pickbox selection for the midsurface tool to the points whose target is a nominal body
 * and passes them to the tool's Select.
 */
using System.Linq;

namespace OblaLio.UserInterface
{
    internal class CaeMidsurfaceToolPickboxPlugin : PickboxPlugin
    {
        private readonly CaeMidsurfaceTool tool;

        public CaeMidsurfaceToolPickboxPlugin(CaeMidsurfaceTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
            : base(tool, pickBoxFilter, showDelegate, true)
        {
            this.tool = tool;
        }

        protected override void Select(IPickBox pickBox, System.Collections.Generic.ICollection<SelectionPoint> originalSelection, System.Collections.Generic.ICollection<SelectionPoint> pickboxSelection)
        {
            if (PickBox == null)
            {
                return;
            }

            // Other targets are dropped and originalSelection is not consulted; when no body
            // points remain, the tool is not called at all.
            System.Collections.Generic.ICollection<SelectionPoint> nominalBodies = pickboxSelection.Where(p => p.Target is INominalBody).ToList();

            if (nominalBodies.Count > 0)
            {
                tool.Select(nominalBodies);
            }
        }
    }
}
