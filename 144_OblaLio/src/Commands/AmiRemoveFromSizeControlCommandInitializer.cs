using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AmiRemoveFromSizeControlCommand: the objects taken out (as a script
    /// selection made before the command runs).
    /// </summary>
    public class AmiRemoveFromSizeControlCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> objects;

        public AmiRemoveFromSizeControlCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> objects, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.objects = objects ?? new List<IEvaluation>();
            Objects = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.objects.ToList());
        }

        /// <summary>The objects taken out, as the script selects them.</summary>
        public IScriptSelectionObject Objects { get; private set; }

        public override ICommand GetCommand()
        {
            return new AmiRemoveFromSizeControlCommand(window ?? InteractionWindow.ActiveWindow, objects);
        }
    }
}
