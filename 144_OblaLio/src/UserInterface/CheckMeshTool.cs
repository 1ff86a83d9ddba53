/*
 * A mesh tool that sets CheckMeshHandler as its handler and registers a pickbox plugin filtered to
 * meshes. When a pickbox selection arrives, the plugin lifts each picked child element to its
 * parent mesh, removes duplicates and passes the meshes to the handler's CheckMeshes.
 */
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Commands;
using System.Linq;
namespace OblaLio.UserInterface
{
	class CheckMeshTool : BaseMeshTool
	{
		public CheckMeshTool(IInteractionWindow window) : base(window)
		{
			Handler = new CheckMeshHandler(window);
			RegisterPlugin(new MeshCheckToolPickboxPlugin(this, PickBoxFilter.Mesh));
		}

		class MeshCheckToolPickboxPlugin : PickboxPlugin
		{
			private readonly CheckMeshTool tool;

			private CheckMeshHandler handler
			{
				get
				{
					// Resolved on each access from the tool's current Handler. It is null if the
					// handler is replaced by another type.
					return tool.Handler as CheckMeshHandler;
				}
			}

			public MeshCheckToolPickboxPlugin(CheckMeshTool tool, PickBoxFilter pickBoxFilter)
				: base(tool, pickBoxFilter, null, false)
			{
				this.tool = tool;
			}

			protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
			{
				if (PickBox == null)
					return;

                // up select to meshes
                var selection = Upselect(pickboxSelection);

                // Runs the check directly on each pick, without building a command.
                handler.CheckMeshes(selection.Cast<ISelectionPoint>());
			}

            protected override ICollection<SelectionPoint> Upselect(ICollection<SelectionPoint> selection)
            {
                // Keeps points on a mesh or on a direct child of a mesh. Child points are replaced
                // by a point on the parent that keeps the same SelectionInfo. Whether two picks on
                // one mesh collapse to one depends on SelectionPoint's equality.
                return selection
                    .Where(s => (s.Target is IMesh) || (s.Target.Parent is IMesh))
                    .Select(s => (s.Target is IMesh) ? s : new SelectionPoint(s.Target.Parent, s.SelectionInfo)).Distinct().ToList();
            }
		}
	}
}
