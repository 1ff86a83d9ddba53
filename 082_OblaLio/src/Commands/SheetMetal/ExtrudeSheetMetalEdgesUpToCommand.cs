using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Pulls sheet metal edges up to a target: the end face at each edge is moved along its
    /// normal until it reaches the plane of the first planar face among the targets, as an
    /// <see cref="ExtrudeSheetMetalEdgesCommand"/> of that distance does.
    /// </summary>
    public class ExtrudeSheetMetalEdgesUpToCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<INominalEdge> edges;
        private readonly ICollection<IEvaluation> targets;
        private readonly ExtrudeSheetMetalEdgesCommand.Info info;
        private readonly PullResults pullResults;

        public ExtrudeSheetMetalEdgesUpToCommand(IRootContext context, INominalEdge edge, ICollection<IEvaluation> targets,
            ExtrudeSheetMetalEdgesCommand.Info info, PullResults pullResults)
            : this(context, new List<INominalEdge> { edge }, targets, info, pullResults)
        {
        }

        public ExtrudeSheetMetalEdgesUpToCommand(IRootContext context, ICollection<INominalEdge> edges, ICollection<IEvaluation> targets,
            ExtrudeSheetMetalEdgesCommand.Info info, PullResults pullResults)
        {
            Argument.IsNotNull("edges", edges);
            Argument.IsNotNull("targets", targets);
            this.context = context;
            this.edges = new List<INominalEdge>(edges);
            this.targets = targets;
            this.info = info;
            this.pullResults = pullResults;
        }

        public string Name
        {
            get { return "Extrude Sheet Metal Edges"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPlane targetPlane = null;
            foreach (IEvaluation target in targets)
            {
                INominalFace face = target as INominalFace;
                targetPlane = face == null ? null : face.ModelerFace.GetGeometry<IPlane>();
                if (targetPlane != null)
                    break;
            }
            if (targetPlane == null)
                throw CommandException.Create(Name);

            var commands = new List<ICommand>();
            foreach (INominalEdge edge in edges)
            {
                if (edge == null || edge.IsDeleted)
                    continue;
                INominalFace endFace = SheetMetalGeometry.GetEndFace(edge);
                if (endFace == null)
                    continue;
                Point3D midPoint = edge.ModelerEdge.MidPoint;
                Direction normal = FaceGeometry.Normal(endFace.ModelerFace, midPoint);
                double along = normal * targetPlane.Frame.DirZ;
                if (Accuracy.LengthIsZero(along))
                    continue;
                double distance = Vector.Dot(targetPlane.Frame.Origin - midPoint, targetPlane.Frame.DirZ) / along;
                commands.Add(new ExtrudeSheetMetalEdgesCommand(context, edge, normal, distance, info, null, false, pullResults));
            }
            if (commands.Count == 0)
                throw CommandException.Create(Name);

            foreach (ICommand command in commands)
            {
                command.Prepare();
                command.Apply();
                command.Complete();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
