using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AmiCreateBoundaryLayersControlCommand: the faces or edges and the target (as script
    /// selections made before the command runs) and the inflation inputs.
    /// </summary>
    public class AmiCreateBoundaryLayersControlCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> items;
        private readonly ICollection<IEvaluation> target;

        public AmiCreateBoundaryLayersControlCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> items, BoundaryLayersControlInputs inputs, ICollection<IEvaluation> target, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.items = items ?? new List<IEvaluation>();
            this.target = target ?? new List<IEvaluation>();
            InflationInputs = inputs;
            var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
            Selection = generator.GenerateSelection(this.items.ToList());
            SecondarySelection = generator.GenerateSelection(this.target.ToList());
        }

        /// <summary>The faces or edges, as the script selects them.</summary>
        public IScriptSelectionObject Selection { get; private set; }

        /// <summary>The target, as the script selects it.</summary>
        public IScriptSelectionObject SecondarySelection { get; private set; }

        /// <summary>The inflation option, layer counts, heights, ratios and thickness.</summary>
        public BoundaryLayersControlInputs InflationInputs { get; private set; }

        public override ICommand GetCommand()
        {
            return new AmiCreateBoundaryLayersControlCommand(window ?? InteractionWindow.ActiveWindow, items, InflationInputs, target);
        }
    }
}
