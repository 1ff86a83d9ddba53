using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a Convert2DTo3DCommand (the scripts' SolidifyBlocking): the blocking, as the script selects it.
    /// </summary>
    public class Convert2DTo3DCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IBlocking blocking;

        public Convert2DTo3DCommandInitializer(IInteractionWindow window, IBlocking blocking, ICommandInfo info = null)
            : base(info != null, info)
        {
            Argument.IsNotNull("blocking", blocking);
            this.window = window;
            this.blocking = blocking;
            BlockingSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(new List<IEvaluation> { blocking });
        }

        /// <summary>The blocking, as the script selects it.</summary>
        public IScriptSelectionObject BlockingSelection { get; private set; }

        public override ICommand GetCommand()
        {
            return new Convert2DTo3DCommand(window ?? InteractionWindow.ActiveWindow, blocking);
        }
    }
}
