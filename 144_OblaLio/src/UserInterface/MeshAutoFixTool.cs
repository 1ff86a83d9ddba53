/*
 * A mesh tool whose pickbox plugin runs an auto-fix at once. On each pickbox selection from the 3D
 * pickboxes, picked elements are lifted to their parent meshes, duplicates are removed, and a
 * MeshAutoFixCommand over them runs through the current session. MeshAutoFixHandler is set as the
 * tool's handler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio.UICommands;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    class MeshAutoFixTool : BaseMeshTool
        {
            public MeshAutoFixTool(IInteractionWindow window)
                : base(window)
            {
                this.Handler = new MeshAutoFixHandler(window);
                // Pickboxes3D limits the plugin to the 3D pickboxes, unlike the mesh filter used
                // by the check tool.
                this.RegisterPlugin(new MeshAutoFixToolPickboxPlugin(this, PickBoxFilter.Pickboxes3D));
            }

            class MeshAutoFixToolPickboxPlugin : PickboxPlugin
            {
                readonly MeshAutoFixTool tool;

                public MeshAutoFixToolPickboxPlugin(MeshAutoFixTool tool, PickBoxFilter pickBoxFilter)
                    : base(tool, pickBoxFilter, null, false)
                {
                    this.tool = tool;
                }

                protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
                {
                    // A selection with no current pickbox is ignored, and no command is created.
                    if (this.PickBox == null)
                        return;

                    // up select to meshes
                    var selection = Upselect(pickboxSelection);

                    // The command receives a list copy of the lifted meshes. An empty pick still
                    // executes a command with an empty list.
                    MeshAutoFixCommand cmd = new MeshAutoFixCommand( this.Window, selection.Cast<ISelectionPoint>().ToList());
                    Session.Current.ExecuteCommand(cmd);
                }

                protected override ICollection<SelectionPoint> Upselect(ICollection<SelectionPoint> selection)
                {
                    // Keeps mesh points and direct mesh children, replaces children by their
                    // parent mesh with the same SelectionInfo, and then applies Distinct.
                    return selection
                        .Where(s => (s.Target is IMesh) || (s.Target.Parent is IMesh))
                        .Select(s => (s.Target is IMesh) ? s : new SelectionPoint(s.Target.Parent, s.SelectionInfo)).Distinct().ToList();
                }
            }
        }
}
