using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a Convert3DTo2DCommand (the scripts' DetachBlockFaces): the blocking, as the script selects it.
    /// </summary>
    public class Convert3DTo2DCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IBlocking blocking;

        public Convert3DTo2DCommandInitializer(IInteractionWindow window, IBlocking blocking, ICommandInfo info = null)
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
            return new Convert3DTo2DCommand(window ?? InteractionWindow.ActiveWindow, blocking);
        }
    }
}
