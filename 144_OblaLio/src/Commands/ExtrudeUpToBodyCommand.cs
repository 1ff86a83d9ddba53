using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pulls faces up to a target (a face, edge, body, datum plane or point), as the pull tool's up-to
    /// does: each face goes along the direction (its own normal when no direction was given) until it
    /// reaches the target - a datum plane where the line meets it, anything else at the near side of
    /// its extent along the line (a face target is where the pulled face ends). With offset the faces
    /// of solid bodies are offset by that distance instead of extruded. The split edges bound the
    /// faces pulled; the passengers move with the first face.
    /// </summary>
    public class ExtrudeUpToBodyCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<SelectionPoint> upToPoints;
        private readonly ExtrudeType extrudeType;
        private readonly GeometryCommandOptions options;
        private readonly ICollection<INominalEdge> splitEdges;
        private readonly ICollection<IEvaluation> passengers;
        private readonly Direction direction;
        private readonly bool isExtrudeDirection;
        private readonly bool offset;
        private readonly bool symmetric;
        private readonly bool copy;
        private readonly PullResults pullResults;
        private bool aborted;

        /// <summary>
        /// isExtrudeDirection: the direction was given (else each face goes along its normal);
        /// offset: the faces of solid bodies are offset rather than extruded.
        /// </summary>
        public ExtrudeUpToBodyCommand(IRootContext context, ICollection<INominalFace> faces, ICollection<SelectionPoint> upToPoints, ExtrudeType extrudeType,
            GeometryCommandOptions options, ICollection<INominalEdge> splitEdges, ICollection<IEvaluation> passengers, Direction direction,
            bool isExtrudeDirection, bool offset, bool symmetric, PullResults pullResults)
            : this(context, faces, upToPoints, extrudeType, options, splitEdges, passengers, direction, isExtrudeDirection, offset, symmetric, false, pullResults)
        {
        }

        /// <summary>As the other form; copy keeps the extrusions as new bodies.</summary>
        public ExtrudeUpToBodyCommand(IRootContext context, ICollection<INominalFace> faces, ICollection<SelectionPoint> upToPoints, ExtrudeType extrudeType,
            GeometryCommandOptions options, ICollection<INominalEdge> splitEdges, ICollection<IEvaluation> passengers, Direction direction,
            bool isExtrudeDirection, bool offset, bool symmetric, bool copy, PullResults pullResults)
        {
            Argument.IsNotNull("faces", faces);
            this.context = context;
            this.faces = faces.ToList();
            this.upToPoints = upToPoints == null ? new List<SelectionPoint>() : upToPoints.ToList();
            this.extrudeType = extrudeType;
            this.options = options;
            this.splitEdges = splitEdges == null ? new List<INominalEdge>() : splitEdges.ToList();
            this.passengers = passengers == null ? new List<IEvaluation>() : passengers.ToList();
            this.direction = direction;
            this.isExtrudeDirection = isExtrudeDirection;
            this.offset = offset;
            this.symmetric = symmetric;
            this.copy = copy;
            this.pullResults = pullResults ?? new PullResults();
        }

        /// <summary>The bodies and faces the pull made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        public string Name
        {
            get { return "Extrude Up To"; }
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
            IEvaluation target = upToPoints.Select(p => p.Target).FirstOrDefault(t => t != null && !t.IsDeleted);
            if (target == null)
                throw CommandException.Create(Name);

            ISurface snapSurface = target is INominalFace ? ((INominalFace)target).ModelerFace.Surface : null;
            bool any = false;
            Vector moved = Vector.Zero;
            foreach (INominalFace face in faces.Where(f => !f.IsDeleted).ToList())
            {
                if (face.IsDeleted)
                    continue;
                Direction faceNormal = FaceGeometry.Normal(face.ModelerFace);
                Direction pullDirection = isExtrudeDirection ? direction : faceNormal;
                Point3D start = FaceGeometry.MidPoint(face.ModelerFace);
                double distance;
                if (!TryGetDistance(start, pullDirection, target, out distance))
                    continue;
                if (target is INominalFace)
                {
                    double gap;
                    if (NeedCreateSlightGap(face, (INominalFace)target, out gap))
                        distance = distance < 0 ? distance + gap : distance - gap;
                }
                if (Accuracy.LengthIsZero(distance))
                    continue;

                var command = new ExtrudeFacesCommand(context, new List<SelectionPoint> { new SelectionPoint(face) },
                    splitEdges.Select(e => new SelectionPoint(e)).ToList(), null,
                    offset ? OffsetMode.IgnoreRelationships : (OffsetMode?)null, pullDirection, distance, offset ? null : snapSurface,
                    extrudeType, options, copy, symmetric, pullResults);
                command.ForceDoAsExtrude = !offset;
                command.Apply();
                if (!any)
                    moved = pullDirection * distance;
                any = true;
            }
            if (!any)
                throw CommandException.Create(Name);

            List<IEvaluation> alive = passengers.Where(p => p != null && !p.IsDeleted).ToList();
            if (alive.Count > 0)
                PullHelper.UpdatePassengersPosition(alive, Matrix.CreateTranslation(moved));
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The distance along the direction from the start to the target: a datum plane where the
        /// line meets it (false when they are parallel), a point where it projects onto the line,
        /// anything bounded the near side of its extent along the line when that lies ahead, else
        /// the far side.
        /// </summary>
        internal static bool TryGetDistance(Point3D start, Direction direction, IEvaluation target, out double distance)
        {
            distance = 0;
            ILine line = new Line(start, direction);
            IDatum datum = target as IDatum;
            if (datum != null)
            {
                IPlane plane = datum.Plane;
                double cos = Vector.Dot(plane.DirZ, direction);
                if (Accuracy.EqualAngles(cos, 0))
                    return false;
                distance = Vector.Dot(plane.DirZ, plane.Origin - start) / cos;
                return true;
            }

            IBounded bounded = target as IBounded;
            if (bounded != null)
            {
                Box box = bounded.GetBoundingBox(Matrix.Identity);
                if (box.IsEmpty)
                    return false;
                double min, max;
                PullHelper.FindBoxExtrema(box, line, out min, out max);
                distance = min > 0 ? min : max;
                return true;
            }

            Point3D? point = PlaneFactory.GetPointFromObject(target);
            if (point == null)
                return false;
            distance = line.ProjectPoint(point.Value).Param;
            return true;
        }

        /// <summary>
        /// Whether pulling the face up to the other face would lay it on a face of another body
        /// (both planar and parallel, on different bodies): then the pull stops a slight gap (ten
        /// times the length accuracy) short, so the two bodies do not touch.
        /// </summary>
        public static bool NeedCreateSlightGap(INominalFace fromFace, INominalFace upToFace, out double gap)
        {
            gap = 0;
            if (fromFace == null || upToFace == null || fromFace.IsDeleted || upToFace.IsDeleted)
                return false;
            if (Occurrence.GetMaster(fromFace).Parent == Occurrence.GetMaster(upToFace).Parent)
                return false;
            IFace from = fromFace.ModelerFace;
            IFace upTo = upToFace.ModelerFace;
            if (from.SurfaceType != SurfaceType.Plane || upTo.SurfaceType != SurfaceType.Plane)
                return false;
            if (Math.Abs(Vector.Dot(FaceGeometry.Normal(from), FaceGeometry.Normal(upTo))) < Math.Cos(Accuracy.AngleAccuracy))
                return false;
            gap = 10 * Accuracy.LengthAccuracy;
            return true;
        }
    }
}
