/*
 * Gives the mesh tool a join handler and a pickbox plugin that only picks meshes. When a pickbox
 * selection finishes, the plugin moves each picked point up to the mesh that owns it and drops
 * repeated points. It then sends the resulting list to the handler's Join. The plugin reaches the
 * handler through the tool, so the handler must be set in the constructor before any pick happens.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Tools
{
    internal class MeshJoinPiecesTool : BaseMeshTool
    {
        public MeshJoinPiecesTool(IInteractionWindow window) : base(window)
        {
            this.Handler = new MeshJoinPiecesHandler(window);
            RegisterPlugin(new MeshJoinPiecesToolPickboxPlugin(this, PickBoxFilter.Mesh));
        }

        private class MeshJoinPiecesToolPickboxPlugin : PickboxPlugin
        {
            private readonly MeshJoinPiecesTool tool;

            /// <summary>
            /// The 'as' cast gives null if the tool's Handler is later replaced by an object of
            /// another type.
            /// </summary>
            private MeshJoinPiecesHandler handler => tool.Handler as MeshJoinPiecesHandler;

            public MeshJoinPiecesToolPickboxPlugin(MeshJoinPiecesTool tool, PickBoxFilter pickBoxFilter) 
                : base(tool, pickBoxFilter)
            {
                this.tool = tool;
            }

            protected override void Select(IPickBox pickBox, 
                ICollection<SelectionPoint> originalSelection, 
                ICollection<SelectionPoint> pickboxSelection)
            {
                if (PickBox == null)
                    return;

                var selectedPoints = Upselect(pickboxSelection);
                handler.Join(selectedPoints.Cast<ISelectionPoint>().ToList());
            }

            /// <summary>
            /// A point is kept only if its target is a mesh or a direct child of a mesh. A child
            /// point is replaced by a point on its parent mesh with the same selection info.
            /// Distinct then removes repeated points using SelectionPoint's own equality.
            /// </summary>
            protected override ICollection<SelectionPoint> Upselect(ICollection<SelectionPoint> selection)
            {
                return selection
                    .Where(s => (s.Target is IMesh) || (s.Target.Parent is IMesh))
                    .Select(s => !(s.Target is IMesh) ? new SelectionPoint(s.Target.Parent, s.SelectionInfo): s)
                    .Distinct().ToList();
            }

        }
    }
}
