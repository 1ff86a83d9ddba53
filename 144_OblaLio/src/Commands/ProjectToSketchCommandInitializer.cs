using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ProjectToSketchCommand: what was projected, the projection options
    /// and the curves of an earlier projection removed; the tool that projects is kept to replay.
    /// </summary>
    public class ProjectToSketchCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;
        private readonly IInteractionContext currentContext;
        private readonly IProjectToSketchTool tool;

        public ProjectToSketchCommandInitializer(IRootContext context, IInteractionContext currentContext, IProjectToSketchTool tool, ICollection<IEvaluation> selection,
            ProjectToSketchOptions options, ICollection<ISketchCurve> curvesToRemove, ICommandInfo info = null)
            : base(true, info)
        {
            this.context = context;
            this.currentContext = currentContext;
            this.tool = tool;
            Selection = selection;
            Options = options;
            CurvesToRemove = curvesToRemove;
        }

        /// <summary>The edges, curves, faces and bodies projected.</summary>
        public ICollection<IEvaluation> Selection { get; private set; }

        /// <summary>How the projection was made.</summary>
        public ISketchCurveModifiedOptions Options { get; private set; }

        /// <summary>The curves of an earlier projection that were removed.</summary>
        public ICollection<ISketchCurve> CurvesToRemove { get; private set; }

        public override ICommand GetCommand()
        {
            return new ProjectToSketchCommand(this.context ?? InteractionWindow.ActiveWindow.RootContext, this.currentContext, this.tool, Selection,
                Options as ProjectToSketchOptions, CurvesToRemove);
        }
    }
}
