using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an InvertSelectedBlocksCommand: the block volumes (as a script selection).
    /// </summary>
    public class InvertSelectedBlocksCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockVolume> volumes;

        public InvertSelectedBlocksCommandInitializer(IInteractionWindow window, ICollection<IBlockVolume> volumes, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.volumes = volumes ?? new List<IBlockVolume>();
            BlockSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.volumes.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block volumes, as the script selects them.</summary>
        public IScriptSelectionObject BlockSelection { get; private set; }

        public override ICommand GetCommand()
        {
            return new InvertSelectedBlocksCommand(window ?? InteractionWindow.ActiveWindow, volumes);
        }
    }
}
