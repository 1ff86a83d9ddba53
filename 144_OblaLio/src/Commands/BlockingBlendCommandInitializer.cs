using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a BlockingBlendCommand: the block faces or edges (as a script selection), the merge option
    /// and whether the vertices are snapped.
    /// </summary>
    public class BlockingBlendCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> evaluations;

        public BlockingBlendCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> evaluations, ExtrudeType? mergeOptions, bool snapAssociation, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.evaluations = evaluations ?? new List<IEvaluation>();
            MergeOptions = mergeOptions;
            SnapAssociation = snapAssociation;
            Evaluations = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.evaluations.ToList());
        }

        /// <summary>The block faces or edges, as the script selects them.</summary>
        public IScriptSelectionObject Evaluations { get; private set; }

        public ExtrudeType? MergeOptions { get; private set; }

        public bool SnapAssociation { get; private set; }

        public override ICommand GetCommand()
        {
            return new BlockingBlendCommand(window ?? InteractionWindow.ActiveWindow, evaluations, MergeOptions, SnapAssociation);
        }
    }
}
