using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MergeBlockingsCommand: the blockings merged (as a script selection).
    /// </summary>
    public class MergeBlockingsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlocking> blockings;

        public MergeBlockingsCommandInitializer(IInteractionWindow window, ICollection<IBlocking> blockings, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.blockings = blockings ?? new List<IBlocking>();
            BlockingSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.blockings.Cast<IEvaluation>().ToList());
        }

        /// <summary>The blockings merged, as the script selects them.</summary>
        public IScriptSelectionObject BlockingSelection { get; private set; }

        public override ICommand GetCommand()
        {
            return new MergeBlockingsCommand(window ?? InteractionWindow.ActiveWindow, blockings);
        }
    }
}
