using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SaveBlockingCommand: the blocking (as a script selection), the file name and the file
    /// format.
    /// </summary>
    public class SaveBlockingCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IBlocking blocking;

        public SaveBlockingCommandInitializer(IInteractionWindow window, IBlocking blocking, string fileName, string fileFormat, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.blocking = blocking;
            FileName = fileName;
            FileFormat = fileFormat;
            BlockingSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(blocking != null ? new List<IEvaluation> { blocking } : new List<IEvaluation>());
        }

        /// <summary>The blocking saved, as the script selects it.</summary>
        public IScriptSelectionObject BlockingSelection { get; private set; }

        /// <summary>The file written.</summary>
        public string FileName { get; private set; }

        /// <summary>The format chosen (may be null).</summary>
        public string FileFormat { get; private set; }

        public override ICommand GetCommand()
        {
            return new SaveBlockingCommand(window ?? InteractionWindow.ActiveWindow, blocking, FileName, FileFormat);
        }
    }
}
