using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a FixInvertedBlocksCommand: the blocking (as a script selection).
    /// </summary>
    public class FixInvertedBlocksCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IBlocking blocking;

        public FixInvertedBlocksCommandInitializer(IInteractionWindow window, IBlocking blocking, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.blocking = blocking;
            BlockingSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(blocking != null ? new List<IEvaluation> { blocking } : new List<IEvaluation>());
        }

        /// <summary>The blocking, as the script selects it.</summary>
        public IScriptSelectionObject BlockingSelection { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixInvertedBlocksCommand(window ?? InteractionWindow.ActiveWindow, blocking);
        }
    }
}
