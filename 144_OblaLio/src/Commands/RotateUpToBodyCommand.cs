using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Revolves faces about an axis up to a target, as the pull tool's revolve up-to does: the angle is
    /// the one that turns the first face's mid point about the axis onto the target (the point the
    /// target was picked at, else its own point, else the middle of its extent), taken the way the
    /// handle was dragged; the faces are then revolved by it as RevolveFacesCommand does and the
    /// passengers turn with them.
    /// </summary>
    public class RotateUpToBodyCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<SelectionPoint> upToPoints;
        private readonly ILine axis;
        private readonly ExtrudeType extrudeType;
        private readonly GeometryCommandOptions options;
        private readonly ICollection<INominalEdge> splitEdges;
        private readonly ICollection<IEvaluation> passengers;
        private readonly Direction? rotateDirection;
        private readonly PullResults pullResults;
        private bool aborted;

        /// <summary>rotateDirection: the way the handle was dragged at the faces (null: the shorter way).</summary>
        public RotateUpToBodyCommand(IRootContext context, ICollection<INominalFace> faces, ICollection<SelectionPoint> upToPoints, ILine axis,
            ExtrudeType extrudeType, GeometryCommandOptions options, ICollection<INominalEdge> splitEdges, ICollection<IEvaluation> passengers,
            Direction? rotateDirection, PullResults pullResults)
        {
            Argument.IsNotNull("faces", faces);
            Argument.IsNotNull("axis", axis);
            this.context = context;
            this.faces = faces.ToList();
            this.upToPoints = upToPoints == null ? new List<SelectionPoint>() : upToPoints.ToList();
            this.axis = axis;
            this.extrudeType = extrudeType;
            this.options = options;
            this.splitEdges = splitEdges == null ? new List<INominalEdge>() : splitEdges.ToList();
            this.passengers = passengers == null ? new List<IEvaluation>() : passengers.ToList();
            this.rotateDirection = rotateDirection;
            this.pullResults = pullResults ?? new PullResults();
        }

        /// <summary>The angle revolved, once the command has run.</summary>
        public double Angle { get; private set; }

        /// <summary>The bodies and faces the revolve made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        public string Name
        {
            get { return "Revolve Up To"; }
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
            INominalFace first = faces.FirstOrDefault(f => !f.IsDeleted);
            SelectionPoint upTo = upToPoints.FirstOrDefault(p => p.Target != null && !p.Target.IsDeleted);
            if (first == null || upTo.Target == null)
                throw CommandException.Create(Name);

            double angle;
            if (!TryGetAngle(axis, FaceGeometry.MidPoint(first.ModelerFace), upTo.Target, upTo.ApproximatePoint, rotateDirection, out angle))
                throw CommandException.Create(Name);
            Angle = angle;

            IDesignContext designContext = context.GetActiveContext<IDesignContext>();
            if (!RevolveFacesCommand.Revolve(designContext, faces, splitEdges, axis, angle, extrudeType, false, false, false, pullResults))
                throw CommandException.Create(Name);

            List<IEvaluation> alive = passengers.Where(p => p != null && !p.IsDeleted).ToList();
            if (alive.Count > 0)
                PullHelper.UpdatePassengersPosition(alive, Matrix.CreateRotationAboutAxis(axis, angle));

            ExtrudeFacesCommand.SelectResults(context, options, pullResults);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The angle about the axis that turns the point onto the target: onto targetPoint when given,
        /// else the target's own point, else the middle of its extent. With a direction the turn
        /// starts that way at the point (the angle may pass half a turn); without, the shorter way.
        /// False when the point or the target lies on the axis, or the target has no place.
        /// </summary>
        internal static bool TryGetAngle(ILine axis, Point3D from, IEvaluation target, Point3D? targetPoint, Direction? direction, out double angle)
        {
            angle = 0;
            Point3D? to = targetPoint ?? PlaneFactory.GetPointFromObject(target);
            if (to == null && target is IBounded)
            {
                Box box = ((IBounded)target).GetBoundingBox(Matrix.Identity);
                if (!box.IsEmpty)
                    to = box.Center;
            }
            if (to == null)
                return false;

            Vector v1 = from - Geometry.Line.ProjectPoint(axis.Origin, axis.Direction, from);
            Vector v2 = to.Value - Geometry.Line.ProjectPoint(axis.Origin, axis.Direction, to.Value);
            if (Accuracy.LengthIsZero(v1.Magnitude) || Accuracy.LengthIsZero(v2.Magnitude))
                return false;
            angle = Math.Atan2(Vector.Dot(axis.Direction, Vector.Cross(v1, v2)), Vector.Dot(v1, v2));

            if (direction.HasValue)
            {
                double sense = Vector.Dot(Vector.Cross(axis.Direction, v1), direction.Value);
                if (sense < 0 && angle > 0)
                    angle -= 2 * Math.PI;
                else if (sense > 0 && angle < 0)
                    angle += 2 * Math.PI;
            }
            return !Accuracy.AngleIsZero(angle);
        }
    }
}
