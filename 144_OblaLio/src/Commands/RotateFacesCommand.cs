using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The pull tool's revolve of faces that lie on both sides of the axis: the first faces are
    /// revolved about the axis by the angle (as RevolveFacesCommand does; a face flagged true lies on
    /// the axis), the second faces are turned in place on their bodies by the same rotation. The
    /// direction is the way the revolve handle was dragged (the script records it).
    /// </summary>
    public class RotateFacesCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<INominalFace> revolveFaces;
        private readonly ICollection<INominalFace> rotateFaces;
        private readonly IList<bool> revolveFlags;
        private readonly IList<bool> rotateFlags;
        private readonly ICollection<INominalEdge> splitEdges;
        private readonly ILine axis;
        private readonly Direction direction;
        private readonly double angle;
        private readonly ExtrudeType extrudeType;
        private readonly GeometryCommandOptions options;
        private readonly PullResults pullResults;
        private bool aborted;

        public RotateFacesCommand(IRootContext context, ICollection<INominalFace> revolveFaces, ICollection<INominalFace> rotateFaces, IList<bool> revolveFlags,
            IList<bool> rotateFlags, ICollection<INominalEdge> splitEdges, ILine axis, Direction direction, double angle, ExtrudeType extrudeType,
            GeometryCommandOptions options, PullResults pullResults)
        {
            Argument.IsNotNull("axis", axis);
            this.context = context;
            this.revolveFaces = revolveFaces == null ? new List<INominalFace>() : revolveFaces.ToList();
            this.rotateFaces = rotateFaces == null ? new List<INominalFace>() : rotateFaces.ToList();
            this.revolveFlags = revolveFlags;
            this.rotateFlags = rotateFlags;
            this.splitEdges = splitEdges == null ? new List<INominalEdge>() : splitEdges.ToList();
            this.axis = axis;
            this.direction = direction;
            this.angle = angle;
            this.extrudeType = extrudeType;
            this.options = options;
            this.pullResults = pullResults ?? new PullResults();
        }

        /// <summary>The way the revolve handle was dragged.</summary>
        public Direction Direction
        {
            get { return direction; }
        }

        /// <summary>The bodies and faces the revolve made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        public string Name
        {
            get { return "Rotate Faces"; }
        }

        public bool IsAborted
        {
            get { return aborted; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (Accuracy.AngleIsZero(angle))
                return;

            List<INominalFace> toRotate = rotateFaces.Where(f => !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).ToList();
            if (toRotate.Count > 0)
            {
                Matrix rotation = Matrix.CreateRotationAboutAxis(axis, angle);
                ModificationOptions modification = ((IInteractionContext)context).ModificationOptions;
                foreach (IGrouping<INominalBody, INominalFace> group in toRotate.GroupBy(f => f.Parent))
                {
                    var transforms = group.Select(f => new KeyValuePair<INominalFace, Matrix>(f, rotation)).ToList();
                    ICollection<INominalBody> additionalBodies;
                    ModificationResult result = FaceRelationship.TransformFaces(group.Key, new TransformCommandOptions(false, false, false, modification),
                        transforms, out additionalBodies);
                    Session.Current.StatusQueue.ReportStatus(result);
                    if (!result.Success)
                        throw CommandException.Create(Name, group.Key);
                    foreach (INominalFace face in group.Where(f => !f.IsDeleted))
                        pullResults.AddFace(group.Key, face.ModelerFace);
                    foreach (INominalBody body in additionalBodies)
                        pullResults.AddBody(body);
                }
            }

            if (revolveFaces.Any(f => !f.IsDeleted))
            {
                IDesignContext designContext = context.GetActiveContext<IDesignContext>();
                bool onAxis = revolveFlags != null && revolveFlags.Any(f => f);
                if (!RevolveFacesCommand.Revolve(designContext, revolveFaces, splitEdges, axis, angle, extrudeType, false, false, onAxis, pullResults))
                    throw CommandException.Create(Name);
            }

            ExtrudeFacesCommand.SelectResults(context, options, pullResults);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
