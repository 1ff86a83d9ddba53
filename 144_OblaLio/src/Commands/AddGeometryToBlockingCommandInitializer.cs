using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AddGeometryToBlockingCommand: the bodies added (as a script
    /// selection made before the command runs).
    /// </summary>
    public class AddGeometryToBlockingCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalBody> bodies;

        public AddGeometryToBlockingCommandInitializer(IInteractionWindow window, ICollection<INominalBody> bodies, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.bodies = bodies ?? new List<INominalBody>();
            Bodies = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.bodies.Cast<IEvaluation>().ToList());
        }

        /// <summary>The bodies added, as the script selects them.</summary>
        public IScriptSelectionObject Bodies { get; private set; }

        public override ICommand GetCommand()
        {
            return new AddGeometryToBlockingCommand(window ?? InteractionWindow.ActiveWindow, bodies);
        }
    }
}
