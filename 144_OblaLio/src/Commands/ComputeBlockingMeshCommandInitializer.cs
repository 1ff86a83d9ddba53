using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ComputeBlockingMeshCommand: the blockings (as a script selection), whether the region
    /// mesh is made and whether the undo handles it.
    /// </summary>
    public class ComputeBlockingMeshCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlocking> blockings;

        public ComputeBlockingMeshCommandInitializer(IInteractionWindow window, ICollection<IBlocking> blockings, bool createRegionMesh, bool handleUndoRegionMesh, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.blockings = blockings ?? new List<IBlocking>();
            CreateRegionMesh = createRegionMesh;
            HandleUndoRegionMesh = handleUndoRegionMesh;
            BlockingSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.blockings.Cast<IEvaluation>().ToList());
        }

        /// <summary>The blockings meshed, as the script selects them.</summary>
        public IScriptSelectionObject BlockingSelection { get; private set; }

        public bool CreateRegionMesh { get; private set; }

        public bool HandleUndoRegionMesh { get; private set; }

        public override ICommand GetCommand()
        {
            return new ComputeBlockingMeshCommand(window ?? InteractionWindow.ActiveWindow, blockings, CreateRegionMesh, HandleUndoRegionMesh);
        }
    }
}
