/*
 * Extends box picking for the mesh subtract tool. Once the handler has a target, the picked items
 * are lifted from mesh points to their parent meshes and handed to the handler as cutters, which
 * runs the subtraction at once. While no target is chosen, both mouse-downs and selections are
 * ignored.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using System.Linq;

    internal class MeshSubtractToolPickboxPlugin : PickboxPlugin
    {
        private readonly MeshSubtractTool tool;

        public MeshSubtractToolPickboxPlugin(
            MeshSubtractTool tool, PickBoxFilter pickBoxFilter) : base(tool, pickBoxFilter, null, false)
        {
            this.tool = tool;
        }

        /// <summary>
        /// The base mouse-down is skipped while the handler still awaits its first target.
        /// </summary>
        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (!this.tool.SubtractHandler.SelectingTarget)
            {
                base.OnMouseDown(eventArgs, cursorRay);
            }
        }

        /// <summary>
        /// Mesh points are replaced by their parent, keeping the same selection info, and other
        /// points pass through unchanged. For example, two points on one mesh give two entries for
        /// that mesh, and the handler drops the second one.
        /// </summary>
        protected override ICollection<SelectionPoint> Upselect(ICollection<SelectionPoint> selection)
        {
            return selection.Select(s =>
                    s.Target is IMeshPoint ? new SelectionPoint((IEvaluation)s.Target.Parent, s.SelectionInfo) : s)
                .ToList();
        }

        protected override void Select(IPickBox pickBox,
            ICollection<SelectionPoint> originalSelection,
            ICollection<SelectionPoint> pickboxSelection)
        {
            // Nothing is done when there is no current PickBox.
            if (PickBox == null)
            {
                return;
            }

            MeshSubtractHandler handler = this.tool.SubtractHandler;
            if (!handler.SelectingTarget)
            {
                List<IEvaluation> clickEvaluations = this.Upselect(pickboxSelection).Select(s => s.Target).ToList();
                handler.ExecuteCommand(clickEvaluations);
            }
        }
    }
}
