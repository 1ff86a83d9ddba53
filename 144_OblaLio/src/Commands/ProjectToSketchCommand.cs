using System.Collections.Generic;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Projects the selected edges, curves, faces and bodies onto the sketch plane of the tool as
    /// sketch curves, removing the curves of an earlier projection that the new one replaces.
    /// </summary>
    public sealed class ProjectToSketchCommand : ContextCommand, ICommand, ICommandReplayable, IHasCreatedOrModifiedCurves
    {
        private readonly IInteractionContext currentContext;
        private readonly IProjectToSketchTool tool;
        private readonly ICollection<IEvaluation> selection;
        private readonly ProjectToSketchOptions options;
        private readonly ICollection<ISketchCurve> curvesToRemove;
        private ProjectToSketchCommandInitializer initializer;

        public ProjectToSketchCommand(IRootContext context, IInteractionContext currentContext, IProjectToSketchTool tool, ICollection<IEvaluation> selection,
            ProjectToSketchOptions options, ICollection<ISketchCurve> curvesToRemove)
            : base(context)
        {
            Argument.IsNotNull("tool", tool);
            this.currentContext = currentContext;
            this.tool = tool;
            this.selection = selection ?? new List<IEvaluation>();
            this.options = options;
            this.curvesToRemove = curvesToRemove ?? new List<ISketchCurve>();
            CreatedOrModifiedCurves = new List<ISketchCurve>();
        }

        /// <summary>The sketch curves the projection made, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves { get; private set; }

        /// <summary>The context the curves are made in.</summary>
        public IInteractionContext CurrentContext
        {
            get { return this.currentContext; }
        }

        public string Name
        {
            get { return Properties.Resources.ProjectToSketchCommandName; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedOrModifiedCurves = ProjectToSketchHelper.ProjectSelection(this.tool, this.selection, this.curvesToRemove);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new ProjectToSketchCommandInitializer(Context, this.currentContext, this.tool, this.selection, this.options, this.curvesToRemove);
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
