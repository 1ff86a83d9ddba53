using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ConvertBlockElementOrderCommand: the blocks (as a script selection) and whether they
    /// take midside nodes.
    /// </summary>
    public class ConvertBlockElementOrderCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> evaluations;

        public ConvertBlockElementOrderCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> evaluations, bool useMidsideNodes, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.evaluations = evaluations ?? new List<IEvaluation>();
            UseMidsideNodes = useMidsideNodes;
            Blocks = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.evaluations.ToList());
        }

        /// <summary>The blocks, as the script selects them.</summary>
        public IScriptSelectionObject Blocks { get; private set; }

        /// <summary>Whether the elements are quadratic (midside nodes).</summary>
        public bool UseMidsideNodes { get; private set; }

        public override ICommand GetCommand()
        {
            return new ConvertBlockElementOrderCommand(window ?? InteractionWindow.ActiveWindow, evaluations, UseMidsideNodes);
        }
    }
}
