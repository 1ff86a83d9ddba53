using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs a ShowBlockingObjectsCommand from a script; the objects are kept as a recorded
    /// selection for the script generator.
    /// </summary>
    public class ShowBlockingObjectsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> blockingObjects;

        public ShowBlockingObjectsCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> blockingObjects, bool show, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.blockingObjects = blockingObjects;
            this.Show = show;
            this.Selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(blockingObjects.ToList());
        }

        public IScriptSelectionObject Selection { get; private set; }

        public bool Show { get; private set; }

        public override ICommand GetCommand()
        {
            return new ShowBlockingObjectsCommand(this.window, this.blockingObjects, this.Show);
        }
    }
}
