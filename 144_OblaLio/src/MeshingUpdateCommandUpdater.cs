using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.UICommands;

namespace OblaLio
{
    /// <summary>
    /// While the mesher runs, the commands of the mesh ribbon tab are disabled, so no mesh control
    /// changes under a mesh update in progress; the play/pause command that stops meshing stays.
    /// </summary>
    class MeshingUpdateCommandUpdater : UICommandSetUpdaterForTab
    {
        public MeshingUpdateCommandUpdater()
            : base(true, new List<string> { "Ami.UpdateMeshTool" }, "Ami.ControlsRibbonTab")
        {
        }

        public override bool IsActive
        {
            get { return IncubatorOptions.MelmedexMeshingIntegration; }
        }

        public override void PostUpdate(UICommand command)
        {
            base.PostUpdate(command);
            if (ContainsCommand(command.CommandName) && AmiMeshHelper.IsMeshingInProgress())
                command.Enabled = false;
        }
    }
}
