using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MergeBlockVerticesCommand: the block vertices (as a script selection), the tolerance and
    /// the merge options.
    /// </summary>
    public class MergeBlockVerticesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> evaluations;

        public MergeBlockVerticesCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> evaluations, double tolerance, bool mergeToAverage, bool deleteBlockVertices, bool doCollapse, bool propagateMerge, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.evaluations = evaluations ?? new List<IEvaluation>();
            Tolerance = tolerance;
            MergeToAverage = mergeToAverage;
            DeleteBlockVertices = deleteBlockVertices;
            DoCollapse = doCollapse;
            PropagateMerge = propagateMerge;
            BlockVertexSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.evaluations.ToList());
        }

        /// <summary>The block vertices, as the script selects them.</summary>
        public IScriptSelectionObject BlockVertexSelection { get; private set; }

        /// <summary>The merge tolerance (none when not positive).</summary>
        public double Tolerance { get; private set; }

        public bool MergeToAverage { get; private set; }

        public bool DeleteBlockVertices { get; private set; }

        public bool DoCollapse { get; private set; }

        public bool PropagateMerge { get; private set; }

        public override ICommand GetCommand()
        {
            return new MergeBlockVerticesCommand(window ?? InteractionWindow.ActiveWindow, evaluations, Tolerance, MergeToAverage, DeleteBlockVertices, DoCollapse, PropagateMerge);
        }
    }
}
