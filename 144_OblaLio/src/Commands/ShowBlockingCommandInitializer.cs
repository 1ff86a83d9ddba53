using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ShowBlockingCommand: the blockings shown or hidden (as a script
    /// selection) and whether they are shown.
    /// </summary>
    public class ShowBlockingCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlocking> blockings;

        public ShowBlockingCommandInitializer(IInteractionWindow window, ICollection<IBlocking> blockings, bool show, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.blockings = blockings ?? new List<IBlocking>();
            Show = show;
            BlockingSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.blockings.Cast<IEvaluation>().ToList());
        }

        /// <summary>The blockings, as the script selects them.</summary>
        public IScriptSelectionObject BlockingSelection { get; private set; }

        /// <summary>Whether the blockings are shown (else hidden).</summary>
        public bool Show { get; private set; }

        public override ICommand GetCommand()
        {
            return new ShowBlockingCommand(window ?? InteractionWindow.ActiveWindow, blockings, Show);
        }
    }
}
