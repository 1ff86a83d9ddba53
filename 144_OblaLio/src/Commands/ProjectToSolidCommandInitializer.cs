using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ProjectToSolidCommand: the objects projected, the target faces, the
    /// object giving the direction and the four options.
    /// </summary>
    public class ProjectToSolidCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ProjectToSolidCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> points, ICollection<INominalFace> targetFaces, IEvaluation directionEval,
            bool extendTargetFaces, bool projectThroughSolids, bool extendProjectedEdges, bool projectSilhouetteEdges, bool trackEvals = false, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            this.window = window;
            Points = points == null ? new List<IEvaluation>() : points.ToList();
            TargetFaces = targetFaces == null ? new List<INominalFace>() : targetFaces.ToList();
            DirectionEval = directionEval;
            ExtendTargetFaces = extendTargetFaces;
            ProjectThroughSolids = projectThroughSolids;
            ExtendProjectedEdges = extendProjectedEdges;
            ProjectSilhouetteEdges = projectSilhouetteEdges;
        }

        /// <summary>The objects projected.</summary>
        public ICollection<IEvaluation> Points { get; private set; }

        /// <summary>The faces projected onto (none: the window's bodies).</summary>
        public ICollection<INominalFace> TargetFaces { get; private set; }

        /// <summary>The target faces as evaluations.</summary>
        public ICollection<IEvaluation> TargetObjects
        {
            get { return ProjectToSolidCommand.GetTargetObjects(TargetFaces); }
        }

        /// <summary>The object whose axis or normal gives the direction (null: the sources' normal).</summary>
        public IEvaluation DirectionEval { get; private set; }

        public bool ExtendTargetFaces { get; private set; }

        public bool ProjectThroughSolids { get; private set; }

        public bool ExtendProjectedEdges { get; private set; }

        public bool ProjectSilhouetteEdges { get; private set; }

        public override ICommand GetCommand()
        {
            return new ProjectToSolidCommand(window ?? InteractionWindow.ActiveWindow, Resources.ProjectToSolidCommandName, Points, TargetFaces, DirectionEval,
                ExtendTargetFaces, ProjectThroughSolids, ExtendProjectedEdges, ProjectSilhouetteEdges, null, false);
        }
    }
}
