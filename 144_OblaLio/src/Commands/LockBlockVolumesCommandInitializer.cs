using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a LockBlockVolumesCommand: the block volumes (as a script selection)
    /// and whether they are locked.
    /// </summary>
    public class LockBlockVolumesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockVolume> volumes;

        public LockBlockVolumesCommandInitializer(IInteractionWindow window, ICollection<IBlockVolume> volumes, bool locked, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.volumes = volumes ?? new List<IBlockVolume>();
            Locked = locked;
            BlockSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.volumes.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block volumes, as the script selects them.</summary>
        public IScriptSelectionObject BlockSelection { get; private set; }

        /// <summary>Whether the volumes are locked (else unlocked).</summary>
        public bool Locked { get; private set; }

        public override ICommand GetCommand()
        {
            return new LockBlockVolumesCommand(window ?? InteractionWindow.ActiveWindow, volumes, Locked);
        }
    }
}
