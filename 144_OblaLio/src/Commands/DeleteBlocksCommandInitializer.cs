using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a DeleteBlocksCommand: the block volumes or blockings deleted (as a script selection),
    /// whether the selection is cleared, and the clip planes the block mesh is cut by.
    /// </summary>
    public class DeleteBlocksCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockVolume> volumes;
        private readonly ICollection<IBlocking> blockings;
        private readonly bool resetSelection;
        private readonly ICollection<IPlane> clipPlanes;

        public DeleteBlocksCommandInitializer(IInteractionWindow window, ICollection<IBlockVolume> volumes, bool resetSelection, ICollection<IPlane> clipPlanes, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.volumes = volumes ?? new List<IBlockVolume>();
            this.resetSelection = resetSelection;
            this.clipPlanes = clipPlanes;
            BlockSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.volumes.Cast<IEvaluation>().ToList());
        }

        public DeleteBlocksCommandInitializer(IInteractionWindow window, ICollection<IBlocking> blockings, bool resetSelection, ICollection<IPlane> clipPlanes, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.blockings = blockings ?? new List<IBlocking>();
            this.resetSelection = resetSelection;
            this.clipPlanes = clipPlanes;
            BlockSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.blockings.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block volumes or blockings deleted, as the script selects them.</summary>
        public IScriptSelectionObject BlockSelection { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow target = window ?? InteractionWindow.ActiveWindow;
            return blockings != null
                ? new DeleteBlocksCommand(target, blockings, resetSelection, clipPlanes)
                : new DeleteBlocksCommand(target, volumes, resetSelection, clipPlanes);
        }
    }
}
