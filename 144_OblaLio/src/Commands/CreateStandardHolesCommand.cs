using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates standard holes (drilled, counterbored or countersunk, as the creation info says) at
    /// points on faces: the hole is cut into the face's body along the face's inward normal (or a
    /// given direction) and recorded as a hole object over its faces.
    /// </summary>
    public sealed class CreateStandardHolesCommand : WindowCommand, ICommand
    {
        /// <summary>
        /// The standard kind of a hole: one of a standard series (simple, counterbored or
        /// countersunk), or custom when the creation info names no series.
        /// </summary>
        public enum StandardHoleType
        {
            Custom,
            Simple,
            Counterbore,
            Countersink,
        }

        /// <summary>
        /// Where a hole goes: the point on the face, the point its top lies at when it starts off
        /// the face (null: at the point) and its direction when not the face's inward normal.
        /// </summary>
        public struct HoleLocation
        {
            public HoleLocation(Point3D point, Point3D? planePoint, Direction? overrideDirection)
            {
                Point = point;
                PlanePoint = planePoint;
                OverrideDirection = overrideDirection;
            }

            public Point3D Point { get; }

            public Point3D? PlanePoint { get; }

            public Direction? OverrideDirection { get; }

            /// <summary>
            /// The scripting's name for <see cref="PlanePoint"/>: the point the hole's top lies at
            /// when it starts off the face.
            /// </summary>
            public Point3D? OverridePlanePoint
            {
                get { return PlanePoint; }
            }
        }

        private readonly MultiValueDictionary<INominalFace, HoleLocation> locations;
        private readonly CommandResults results;
        private readonly NominalHoleCreationInfo creationInfo;

        /// <summary>
        /// results, when given, receives the faces of the holes made.
        /// </summary>
        public CreateStandardHolesCommand(IInteractionWindow window, MultiValueDictionary<INominalFace, HoleLocation> locations, CommandResults results, NominalHoleCreationInfo creationInfo)
            : base(window)
        {
            Argument.IsNotNull("locations", locations);
            this.locations = locations;
            this.results = results;
            this.creationInfo = creationInfo;
        }

        public string Name
        {
            get { return "Create Holes"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            StandardHoleType holeType;
            if (!TryGetStandardHoleType(creationInfo, out holeType))
                holeType = StandardHoleType.Custom;
            IDesignContext designContext = Window.GetActiveContext<IDesignContext>();
            foreach (KeyValuePair<INominalFace, ICollection<HoleLocation>> faceLocations in locations)
            {
                foreach (HoleLocation location in faceLocations.Value)
                {
                    if (CreateHole(Window, designContext, faceLocations.Key, location, creationInfo, holeType, true, results) == null)
                        throw CommandException.Create(Name, faceLocations.Key);
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The standard kind of the hole the creation info describes: false (and Custom) when it
        /// names no standard series; else counterbored or countersunk when it has such a radius,
        /// otherwise simple.
        /// </summary>
        public static bool TryGetStandardHoleType(NominalHoleCreationInfo info, out StandardHoleType holeType)
        {
            holeType = StandardHoleType.Custom;
            if (string.IsNullOrEmpty(info.SeriesName))
                return false;
            if (info.CounterboreRadius.HasValue)
                holeType = StandardHoleType.Counterbore;
            else if (info.CountersinkRadius.HasValue)
                holeType = StandardHoleType.Countersink;
            else
                holeType = StandardHoleType.Simple;
            return true;
        }

        /// <summary>
        /// Makes the hole at the location on the reference face. With cut, the hole's shape (the
        /// drill cylinder to the hole depth, through the body without one, with its counterbore
        /// cylinder or countersink cone on top) is cut from the face's body first. The hole object
        /// covers the body's faces around the hole axis. Returns null when the face gives no point
        /// for the hole or the cut fails.
        /// </summary>
        public static INominalHole CreateHole(IInteractionWindow window, IDesignContext designContext, INominalFace referenceFace, HoleLocation location,
            NominalHoleCreationInfo info, StandardHoleType holeType, bool cut, CommandResults results)
        {
            INominalFace masterFace = Occurrence.GetMaster(referenceFace);
            INominalBody nomBody = masterFace.Parent;
            IFace modelerFace = masterFace.ModelerFace;
            ISurfaceEvaluation onFace = modelerFace.ProjectPoint(location.Point);
            if (onFace == null)
                return null;

            Direction direction = location.OverrideDirection ?? -onFace.Normal;
            Point3D top = location.PlanePoint ?? onFace.Point;
            ILine axis = new Line(top, direction);

            if (cut)
            {
                double depth = info.HoleDepth ?? nomBody.Form.Body.GetBoundingBox(Matrix.Identity).Diameter * 2;
                ISolidBody tool = ModelerHelper.CreateSolidCylinder(new Cylinder(top, direction, info.HoleRadius), top, top + depth * direction);
                if (tool == null)
                    return null;

                ISolidBody head = null;
                if (holeType != StandardHoleType.Countersink && info.CounterboreRadius.HasValue && info.CounterboreDepth.HasValue)
                {
                    head = ModelerHelper.CreateSolidCylinder(new Cylinder(top, direction, info.CounterboreRadius.Value), top,
                        top + info.CounterboreDepth.Value * direction);
                }
                else if (info.CountersinkRadius.HasValue && info.CountersinkAngle.HasValue)
                {
                    double sinkDepth = (info.CountersinkRadius.Value - info.HoleRadius) / System.Math.Tan(info.CountersinkAngle.Value / 2);
                    head = ModelerHelper.CreateSolidCone(new Cone(top, -direction, info.CountersinkRadius.Value, info.CountersinkAngle.Value / 2), top, top + sinkDepth * direction);
                }
                if (head != null)
                    tool.Boolean(head, BooleanOperation.Unite, new BooleanOptions());

                if (!nomBody.Form.Body.Boolean(tool, BooleanOperation.Subtract, new BooleanOptions(), new BodyTracker(nomBody), null))
                    return null;
            }

            var holeFaces = new List<INominalFace>();
            foreach (INominalFace face in nomBody.Faces)
            {
                IHasAxis round = (IHasAxis)face.ModelerFace.GetGeometry<ICylinder>() ?? face.ModelerFace.GetGeometry<ICone>();
                if (round != null && round.Axis.Direction.IsParallelTo(direction)
                    && Accuracy.LengthIsZero((round.Axis.ProjectPoint(top).Point - top).Magnitude))
                    holeFaces.Add(face);
            }
            if (holeFaces.Count == 0)
                return null;

            ISurfaceEvaluation uv = masterFace.ModelerFace.ProjectPoint(location.Point);
            INominalHole hole = NominalHole.Create(nomBody.Parent, masterFace, uv.Param, holeFaces, info);
            if (results != null && hole != null)
                results.AddFaces(holeFaces);
            return hole;
        }
    }
}
