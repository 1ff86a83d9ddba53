using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Bends the walls of a folded sheet metal part up along lines on them.
    /// </summary>
    public class BendUpSheetMetalCommand : ICommand
    {
        /// <summary>
        /// Which way a bend line folds its wall: not at all, up, or on both sides of the line (its
        /// material taken from the near or the far side), or outset on the near side.
        /// </summary>
        public enum BendDirection
        {
            None,
            Up,
            BothNearSide,
            BothFarSide,
            OutsetNear,
            /// <summary>
            /// Folds the wall the other way: the angle is taken negated.
            /// </summary>
            Down
        }

        /// <summary>
        /// One line to bend along: on a face, as a curve or a segment that splits it, with its
        /// direction and the object of the user interface that shows it.
        /// </summary>
        public struct BendLine
        {
            public INominalFace Face;
            public ITrimmedCurve TrimmedCurve;
            public ISegment SplitSegment;
            public BendDirection Direction;
            public object BendUiObj;
        }

        private readonly IInteractionContext context;
        private readonly GeometryCommandOptions options;
        private readonly INominalFace anchorFace;
        private readonly Point3D? anchorPoint;
        private readonly ICollection<BendLine> bendLines;
        private readonly ICollection<ISketchCurve> curvesToMove;
        private BendParams bendParams;
        private readonly bool moveCurves;
        private readonly PullResults results;

        /// <summary>
        /// Bends each face of the lines along its lines with the angle, radius, bend allowance and
        /// vee die width of <paramref name="bendParams"/>; the side of the lines that holds the anchor
        /// point stays in place (with no anchor point, the side that holds the middle of the face).
        /// With <paramref name="moveCurves"/>, the sketch curves given that lie on a bent side move
        /// with it. The faces of the bends made go into <paramref name="results"/>.
        /// </summary>
        public BendUpSheetMetalCommand(IInteractionContext context, GeometryCommandOptions options, INominalFace anchorFace, Point3D? anchorPoint,
            ICollection<BendLine> bendLines, ICollection<ISketchCurve> curvesToMove, BendParams bendParams, bool moveCurves, PullResults results)
        {
            Argument.IsNotNull("bendLines", bendLines);
            Argument.IsNotNull("bendParams", bendParams);
            this.context = context;
            this.options = options;
            this.anchorFace = anchorFace;
            this.anchorPoint = anchorPoint;
            this.bendLines = bendLines;
            this.curvesToMove = curvesToMove;
            this.bendParams = bendParams;
            this.moveCurves = moveCurves;
            this.results = results;
        }

        /// <summary>
        /// Folds along edges and sketch curves of walls, the first ones up and the second ones
        /// down, each on the wall it lies on (a segment on no wall is left out); the anchor face
        /// stays in place.
        /// </summary>
        public BendUpSheetMetalCommand(IInteractionContext context, GeometryCommandOptions options, INominalFace anchorFace,
            ICollection<IEvaluation> upSegments, ICollection<IEvaluation> downSegments, ICollection<ISketchCurve> curvesToMove, BendParams bendParams, bool moveCurves, PullResults results)
            : this(context, options, anchorFace, null, GetBendLines(upSegments, BendDirection.Up).Concat(GetBendLines(downSegments, BendDirection.Down)).ToList(),
                curvesToMove, bendParams, moveCurves, results)
        {
        }

        private static IEnumerable<BendLine> GetBendLines(IEnumerable<IEvaluation> segments, BendDirection direction)
        {
            foreach (Pair<ISegment, INominalFace> axis in GetValidFoldAxes(segments.OfType<ISketchCurve>().ToList(), segments.OfType<INominalEdge>().ToList(), null))
                yield return new BendLine { Face = axis.Second, SplitSegment = axis.First, Direction = direction };
        }

        /// <summary>
        /// Sets the angle and the inner radius of the bends for the next run; the bend allowance
        /// override and the vee die width stay.
        /// </summary>
        public void Update(double angle, double radius)
        {
            bendParams = new BendParams(angle, radius, bendParams.BendAllowanceOverride, bendParams.VeeDieWidth);
        }

        /// <summary>
        /// The junctions the command made; empty until it has run, and without the bends of a face
        /// whose bends could not be made (that face is left as it was).
        /// </summary>
        public ICollection<ISheetMetalJunction> CreatedJunctions { get; private set; } = new List<ISheetMetalJunction>();

        public string Name
        {
            get { return Properties.NameResources.SheetMetalBend; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<ISheetMetalJunction> created = new List<ISheetMetalJunction>();
            foreach (KeyValuePair<INominalFace, List<BendSpecification>> pair in GetBendSpecifications(bendLines, bendParams.Angle, bendParams.Radius, bendParams.BendAllowanceOverride, bendParams.VeeDieWidth))
            {
                INominalFace face = pair.Key;
                Point3D anchor = anchorPoint != null && (anchorFace == null || anchorFace == face) ? anchorPoint.Value : ((IBounded)face).GetBoundingBox(Matrix.Identity).Center;
                IDictionary<BendSpecification, ISheetMetalJunction> junctions = CreateBends(face, anchor, pair.Value, curvesToMove, moveCurves);
                if (junctions != null)
                    created.AddRange(junctions.Values);
            }
            CreatedJunctions = created;
            if (results != null)
            {
                foreach (ISheetMetalJunction junction in created)
                {
                    foreach (INominalFace face in junction.Faces)
                    {
                        if (!face.IsDeleted)
                            results.AddFace(face.Parent, face.ModelerFace);
                    }
                }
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

        /// <summary>
        /// The bend specifications of the lines, by face: a line's curve, else the curve of the
        /// edge or segment that splits its face; lines with no direction, no face or no curve are
        /// left out.
        /// </summary>
        internal static Dictionary<INominalFace, List<BendSpecification>> GetBendSpecifications(IEnumerable<BendLine> lines, double angle, double radius, double? bendAllowanceOverride, double? veeDieWidth)
        {
            Dictionary<INominalFace, List<BendSpecification>> specs = new Dictionary<INominalFace, List<BendSpecification>>();
            foreach (BendLine line in lines)
            {
                ITrimmedCurve curve = GetCurve(line);
                if (line.Direction == BendDirection.None || line.Face == null || curve == null)
                    continue;
                List<BendSpecification> faceSpecs;
                if (!specs.TryGetValue(line.Face, out faceSpecs))
                    specs[line.Face] = faceSpecs = new List<BendSpecification>();
                faceSpecs.Add(new BendSpecification(curve, line.Direction == BendDirection.Down ? -angle : angle, radius, bendAllowanceOverride, veeDieWidth));
            }
            return specs;
        }

        /// <summary>
        /// The curve of the line: its trimmed curve, else that of the edge or segment that splits
        /// its face; null when there is none.
        /// </summary>
        internal static ITrimmedCurve GetCurve(BendLine line)
        {
            if (line.TrimmedCurve != null)
                return line.TrimmedCurve;
            INominalEdge edge = line.SplitSegment as INominalEdge;
            if (edge != null)
                return edge.IsDeleted ? null : TrimmedCurve.Create(edge.ModelerEdge, TransformOcc.GetTransformFromMaster(edge));
            ITrimmedCurve curve;
            if (line.SplitSegment != null && line.SplitSegment.TryGetTrimmedCurve(out curve))
                return curve;
            return null;
        }

        /// <summary>
        /// True for a straight edge of a folded sheet metal part that bounds a wall of it (at
        /// <paramref name="point"/> when one is given); <paramref name="face"/> is that wall.
        /// </summary>
        public static bool IsValidEdgePointForFolding(INominalEdge edge, Point3D? point, out INominalFace face)
        {
            face = null;
            if (edge == null || edge.IsDeleted || edge.ModelerEdge == null || !edge.ModelerEdge.IsGeometry<ILine>())
                return false;
            IPart part = edge.GetParent<IPart>();
            if (part == null || !part.IsFoldedSheetMetalPart())
                return false;
            if (point != null)
            {
                Point3D masterPoint = TransformOcc.GetTransformFromMaster(edge).Inverse * point.Value;
                if (!edge.ModelerEdge.ContainsPoint(masterPoint))
                    return false;
            }
            foreach (INominalFace edgeFace in edge.Faces)
            {
                if (SheetMetalHelper.IsWallFace(edgeFace, part))
                {
                    face = edgeFace;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True for a straight sketch curve that lies on a wall of a folded sheet metal part of its
        /// own part; <paramref name="face"/> is that wall.
        /// </summary>
        public static bool IsValidSketchCurveForFolding(ISketchCurve curve, out INominalFace face)
        {
            face = null;
            if (curve == null || curve.IsDeleted || curve.TrimmedCurve == null || curve.TrimmedCurve.GetCurve<ILine>() == null)
                return false;
            IPart part = curve.GetParent<IPart>();
            if (part == null || !part.IsFoldedSheetMetalPart())
                return false;
            foreach (INominalBody body in part.Bodies)
            {
                foreach (INominalFace bodyFace in body.Faces)
                {
                    ITrimmedCurve masterCurve = TrimmedCurve.Create(curve.TrimmedCurve, TransformOcc.GetTransformFromMaster(bodyFace).Inverse);
                    if (SheetMetalHelper.IsWallFace(bodyFace, part) && bodyFace.ModelerFace.ContainsCurve(masterCurve, false))
                    {
                        face = bodyFace;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The length of the flat stretch a bend of the specification takes: its bend allowance
        /// override, else the bend allowance of the sheet's behavior (k-factor or bend table) for the
        /// angle, inner radius and vee die width.
        /// </summary>
        public static bool TryGetFlattenedBendWidth(ISheetMetalBehavior behavior, BendSpecification bendSpecification, out double width)
        {
            width = 0;
            if (behavior == null || bendSpecification == null)
                return false;
            if (bendSpecification.BendAllowanceOverride != null)
            {
                width = bendSpecification.BendAllowanceOverride.Value;
                return true;
            }
            double bendDeduction;
            return SheetMetalBendGeometry.ComputeBendAllowance(behavior, bendSpecification.Angle, bendSpecification.VeeDieWidth, bendSpecification.InnerRadius, behavior.Thickness, out width, out bendDeduction);
        }

        /// <summary>
        /// The extent lines of a bend along the curve (master space) on the flat faces it crosses:
        /// line1 and line2 (the two sides of the bend) are each cut to every face, from where the
        /// curve's middle lies across from them; the pieces, moved by transformFromMaster, go into
        /// innerLines (from line1) and outerLines (from line2), which may be the same collection.
        /// False when no piece is made.
        /// </summary>
        public static bool ComputeOffsetLines(INominalBody body, ICollection<IFace> faces, ITrimmedCurve curve, ILine line1, ILine line2,
            Matrix transformFromMaster, ICollection<ITrimmedCurve> innerLines, ICollection<ITrimmedCurve> outerLines)
        {
            if (body == null || faces == null || curve == null || line1 == null || line2 == null)
                return false;

            Point3D middle = curve.EvalProportion(0.5).Point;
            bool any = false;
            foreach (IFace face in faces)
            {
                if (face == null)
                    continue;
                ITrimmedCurve inner = TrimHelper.TrimLineWithFlatFace(line1.ProjectPoint(middle).Point, line1, face);
                if (inner != null)
                {
                    innerLines.Add(TrimmedCurve.Create(inner, transformFromMaster));
                    any = true;
                }
                ITrimmedCurve outer = TrimHelper.TrimLineWithFlatFace(line2.ProjectPoint(middle).Point, line2, face);
                if (outer != null)
                {
                    outerLines.Add(TrimmedCurve.Create(outer, transformFromMaster));
                    any = true;
                }
            }
            return any;
        }

        /// <summary>
        /// True when the curve lies along an edge of the face: its start, middle and end points all
        /// lie on one edge of it.
        /// </summary>
        public static bool AreCoincidentWithEdgeOfFace(ITrimmedCurve curve, IFace face)
        {
            if (curve == null || face == null)
                return false;
            foreach (IEdge edge in face.Edges)
            {
                if (edge.ContainsPoint(curve.StartPoint) && edge.ContainsPoint(curve.MidPoint) && edge.ContainsPoint(curve.EndPoint))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True for a straight edge imprinted on a wall: a smooth edge between two planar walls
        /// (so of the same plane), that splits one wall into two.
        /// </summary>
        public static bool IsValidImprintedEdgeForFolding(INominalEdge edge)
        {
            if (edge == null || edge.IsDeleted || edge.ModelerEdge == null || !edge.ModelerEdge.IsGeometry<ILine>() || !edge.ModelerEdge.IsSmooth)
                return false;
            IPart part = edge.GetParent<IPart>();
            if (part == null || !part.IsFoldedSheetMetalPart() || edge.Faces.Count != 2)
                return false;
            foreach (INominalFace face in edge.Faces)
            {
                if (!SheetMetalHelper.IsWallFace(face, part))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Bends the sheet of the face along each specification's bend line, the side of the line
        /// that holds the anchor point staying in place. The bend line is the middle of the flat
        /// stretch the bend takes (its flattened width, as the extent lines show it): that stretch is
        /// cut out, a bend of the inner radius is put in its place, turned by the angle (positive:
        /// up, toward the face's normal; negative: down), and the far side is carried onto its end.
        /// Lines farther from the anchor bend first, so nearer ones still lie where they were given.
        /// With <paramref name="moveCurves"/>, the sketch curves of <paramref name="curvesToMove"/>
        /// that lie on a bent side move with it. Returns the junction made for each specification;
        /// null, with nothing changed, when a bend cannot be made.
        /// </summary>
        public static IDictionary<BendSpecification, ISheetMetalJunction> CreateBends(INominalFace face, Point3D anchorPoint, ICollection<BendSpecification> bendSpecs, ICollection<ISketchCurve> curvesToMove, bool moveCurves)
        {
            if (face == null || face.IsDeleted || bendSpecs == null)
                return null;
            INominalFace masterFace = Occurrence.GetMaster<INominalFace>(face);
            Matrix toMaster = TransformOcc.GetTransformFromMaster(face).Inverse;
            Point3D anchor = toMaster * anchorPoint;
            INominalBody body = masterFace.Parent;
            IPart part = masterFace.GetParent<IPart>();
            ISheetMetalBehavior behavior = part == null ? null : SheetMetalBehavior.GetBehavior(part);
            if (behavior == null)
                return null;
            double thickness = behavior.Thickness;

            // Each bend's line, the face's normal there and the side of the line away from the anchor,
            // taken before anything changes.
            List<BendSpecification> specs = new List<BendSpecification>();
            Dictionary<BendSpecification, ITrimmedCurve> lines = new Dictionary<BendSpecification, ITrimmedCurve>();
            Dictionary<BendSpecification, Direction> normals = new Dictionary<BendSpecification, Direction>();
            Dictionary<BendSpecification, Direction> sides = new Dictionary<BendSpecification, Direction>();
            Dictionary<BendSpecification, double> distances = new Dictionary<BendSpecification, double>();
            foreach (BendSpecification spec in bendSpecs)
            {
                if (spec == null || spec.BendLine == null || spec.BendLine.GetCurve<ILine>() == null)
                    return null;
                ITrimmedCurve line = TrimmedCurve.Create(spec.BendLine, toMaster);
                Direction normal = FaceGeometry.Normal(masterFace.ModelerFace, line.MidPoint);
                Vector across = Vector.Cross(normal, line.GetCurve<ILine>().Direction);
                if (across.Magnitude < Accuracy.LengthAccuracy)
                    return null;
                Direction side = across.Direction;
                double distance = Vector.Dot(line.MidPoint - anchor, side);
                if (distance < 0)
                {
                    side = -side;
                    distance = -distance;
                }
                specs.Add(spec);
                lines[spec] = line;
                normals[spec] = normal;
                sides[spec] = side;
                distances[spec] = distance;
            }
            specs.Sort((a, b) => distances[b].CompareTo(distances[a]));

            // The curves to move, by where they lie before any bend: each moves with every bend it
            // lies beyond.
            Dictionary<ISketchCurve, Point3D> middles = new Dictionary<ISketchCurve, Point3D>();
            if (moveCurves && curvesToMove != null)
            {
                foreach (ISketchCurve curve in curvesToMove)
                {
                    if (curve != null && !curve.IsDeleted)
                        middles[Occurrence.GetMaster<ISketchCurve>(curve)] = toMaster * curve.TrimmedCurve.MidPoint;
                }
            }

            Dictionary<BendSpecification, ISheetMetalJunction> junctions = new Dictionary<BendSpecification, ISheetMetalJunction>();
            using (Transaction transaction = new Transaction())
            {
                foreach (BendSpecification spec in specs)
                {
                    double width;
                    if (!TryGetFlattenedBendWidth(behavior, spec, out width) || !Accuracy.LengthIsPositive(width))
                        return null;
                    Matrix moving;
                    ISheetMetalJunction junction = CreateBend(part, behavior, ref body, lines[spec], normals[spec], sides[spec], spec, width, thickness, out moving);
                    if (junction == null)
                        return null;
                    junctions[spec] = junction;

                    foreach (KeyValuePair<ISketchCurve, Point3D> curve in middles)
                    {
                        if (Vector.Dot(curve.Value - lines[spec].MidPoint, sides[spec]) > width / 2 - Accuracy.LengthAccuracy)
                            curve.Key.Transform(moving);
                    }
                }
                transaction.Commit();
            }
            return junctions;
        }

        /// <summary>
        /// One bend of the body along the line: the strip of the flattened width about the line is
        /// cut out, the side away from the anchor is carried onto the end of a bend body swept about
        /// the bend's axis, and all is united into the anchor's body (which <paramref name="body"/>
        /// becomes). The junction of the bend's cylindrical faces is returned, with the
        /// specification's bend allowance and vee die width; <paramref name="moving"/> is the
        /// placement of the bent side.
        /// </summary>
        private static ISheetMetalJunction CreateBend(IPart part, ISheetMetalBehavior behavior, ref INominalBody body, ITrimmedCurve line, Direction normal, Direction side, BendSpecification spec, double width, double thickness, out Matrix moving)
        {
            moving = Matrix.Identity;
            Point3D start = line.StartPoint;
            Point3D end = line.EndPoint;
            Direction along = (end - start).Direction;

            // The strip about the line, a thickness past its ends and through the sheet.
            Point3D cornerA = start - thickness * along - width / 2 * side + thickness * normal;
            Point3D cornerB = end + thickness * along - width / 2 * side + thickness * normal;
            ISolidBody strip = SweepRectangle(cornerA, cornerB, width * side, LineSegment.Create(cornerA, cornerA - 3 * thickness * normal));
            if (strip == null)
                return null;
            INominalBody cutter = NominalBody.Create(part, strip);
            List<INominalBody> pieces = new List<INominalBody>();
            bool split = NominalBooleanHelper.SplitBody(body, cutter, pieces, false, true, false, null);
            if (!cutter.IsDeleted)
                cutter.Delete();
            if (!split)
                return null;
            if (!body.IsDeleted)
                pieces.Add(body);

            INominalBody anchorBody = null;
            List<INominalBody> movingBodies = new List<INominalBody>();
            foreach (INominalBody piece in pieces)
            {
                Point3D center = ((IBounded)piece).GetBoundingBox(Matrix.Identity).Center;
                if (Vector.Dot(center - line.MidPoint, side) > 0)
                    movingBodies.Add(piece);
                else if (anchorBody == null)
                    anchorBody = piece;
                else
                    movingBodies.Add(piece);
            }
            if (anchorBody == null || movingBodies.Count == 0)
                return null;

            // The axis lies the inner radius off the face for a bend up, and the inner radius off the
            // other side of the sheet for a bend down; the bent side turns about it onto the bend's end.
            double angle = spec.Angle;
            Point3D bendStart = start - width / 2 * side;
            Point3D center3D = angle > 0 ? bendStart + spec.InnerRadius * normal : bendStart - (spec.InnerRadius + thickness) * normal;
            Direction axisDirection = Vector.Cross(side, normal).Direction;
            moving = Matrix.CreateRotationAboutAxis(new Line(center3D, axisDirection), angle) * Matrix.CreateTranslation(-width * side);

            double radius = (bendStart - center3D).Magnitude;
            ITrimmedCurve arc = TrimmedCurve.Create(new Circle(center3D, (bendStart - center3D).Direction, side, radius), new Interval(0, Math.Abs(angle)));
            ISolidBody bendSolid = SweepRectangle(bendStart, end - width / 2 * side, -thickness * normal, arc);
            if (bendSolid == null)
                return null;
            INominalBody bendBody = NominalBody.Create(part, bendSolid);
            foreach (INominalBody movingBody in movingBodies)
                movingBody.Transform(moving);

            if (!FaceRelationship.UniteTwoBodiesToClosedBody(anchorBody, bendBody, false, null))
                return null;
            foreach (INominalBody movingBody in movingBodies)
            {
                if (!FaceRelationship.UniteTwoBodiesToClosedBody(anchorBody, movingBody, false, null))
                    return null;
            }
            body = anchorBody;

            ILine axis = new Line(center3D, axisDirection);
            List<INominalFace> bendFaces = new List<INominalFace>();
            foreach (INominalFace bodyFace in anchorBody.Faces)
            {
                ICylinder cylinder = bodyFace.ModelerFace.GetSurface<ICylinder>();
                if (cylinder != null && axis.ContainsPoint(cylinder.Axis.Origin) && axis.ContainsPoint(cylinder.Axis.Origin + cylinder.Axis.Direction.UnitVector))
                    bendFaces.Add(bodyFace);
            }
            ISheetMetalJunction junction;
            if (!CollectionHelper.TryGetFirstMember(CreateSheetMetalJunctionCommand.RepairBends(behavior, bendFaces), out junction))
                return null;
            junction.OverrideBendAllowance = spec.BendAllowanceOverride;
            junction.VeeDieWidth = spec.VeeDieWidth;
            return junction;
        }

        /// <summary>
        /// The solid swept along the trajectory from the rectangle with the edge from
        /// <paramref name="first"/> to <paramref name="second"/> and the given other side; null when
        /// the modeler makes none.
        /// </summary>
        private static ISolidBody SweepRectangle(Point3D first, Point3D second, Vector otherSide, ITrimmedCurve trajectory)
        {
            List<ITrimmedCurve> profile = new List<ITrimmedCurve>
            {
                LineSegment.Create(first, second),
                LineSegment.Create(second, second + otherSide),
                LineSegment.Create(second + otherSide, first + otherSide),
                LineSegment.Create(first + otherSide, first)
            };
            IModel model = DefaultModeler.Modeler.CreateModel();
            IPlane plane = new Plane(first, (second - first).Direction, otherSide.Direction);
            ISolidBody sheet = model.CreateTrimmedSheet(plane, profile, Accuracy.LengthAccuracy);
            if (sheet == null)
                return null;
            ISolidBody solid = model.ExtrudeSketch(new List<ITrimmedCurve> { trajectory }, sheet, null, true, 1e-08, true, null);
            if (solid != null && !ReferenceEquals(solid, sheet))
                ((IDisposable)sheet).Dispose();
            return solid;
        }

        /// <summary>
        /// The sheet face of a body of the part that the sketch curve lies on, among the bodies the
        /// window shows; null when there is none.
        /// </summary>
        public static INominalFace FindSheetFaceUnderCurve(IPart part, ISketchCurve curve, IHasVisualOverride visualOverrides)
        {
            if (part == null || curve == null || curve.IsDeleted || curve.TrimmedCurve == null)
                return null;
            foreach (INominalBody body in part.Bodies)
            {
                if (!AppearanceHelper.IsVisible(body, visualOverrides))
                    continue;
                foreach (INominalFace bodyFace in body.Faces)
                {
                    ITrimmedCurve masterCurve = TrimmedCurve.Create(curve.TrimmedCurve, TransformOcc.GetTransformFromMaster(bodyFace).Inverse);
                    if (SheetMetalHelper.IsSheetFace(bodyFace, part) && bodyFace.ModelerFace.ContainsCurve(masterCurve, false))
                        return bodyFace;
                }
            }
            return null;
        }

        /// <summary>
        /// The fold axes of the selection, each with the wall it lies on: the straight sketch curves
        /// that lie on a shown wall of a folded sheet metal part, then the straight edges that bound
        /// a wall (<see cref="IsValidEdgePointForFolding"/>).
        /// </summary>
        public static ICollection<Pair<ISegment, INominalFace>> GetValidFoldAxes(ICollection<ISketchCurve> sketchCurves, ICollection<INominalEdge> edges, IHasVisualOverride visualOverrides)
        {
            List<Pair<ISegment, INominalFace>> axes = new List<Pair<ISegment, INominalFace>>();
            foreach (ISketchCurve curve in sketchCurves)
            {
                if (curve == null || curve.IsDeleted || curve.TrimmedCurve == null || curve.TrimmedCurve.GetCurve<ILine>() == null)
                    continue;
                IPart part = curve.GetParent<IPart>();
                if (part == null || !part.IsFoldedSheetMetalPart())
                    continue;
                INominalFace face = FindSheetFaceUnderCurve(part, curve, visualOverrides);
                if (face != null && SheetMetalHelper.IsWallFace(face, part))
                    axes.Add(new Pair<ISegment, INominalFace>(curve, face));
            }
            foreach (INominalEdge edge in edges)
            {
                INominalFace face;
                if (IsValidEdgePointForFolding(edge, null, out face))
                    axes.Add(new Pair<ISegment, INominalFace>(edge, face));
            }
            return axes;
        }

        /// <summary>
        /// True when the selection can be bent up: it holds at least one fold axis (a sketch curve
        /// or an edge valid for folding) and nothing else, and the secondary selection holds only
        /// faces (the face that stays fixed).
        /// </summary>
        public static bool ValidateInput(ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection)
        {
            if (selection == null || selection.Count == 0)
                return false;
            foreach (IEvaluation eval in selection)
            {
                INominalFace face;
                ISketchCurve curve = eval as ISketchCurve;
                INominalEdge edge = eval as INominalEdge;
                if (curve != null ? !IsValidSketchCurveForFolding(curve, out face) : edge == null || !IsValidEdgePointForFolding(edge, null, out face))
                    return false;
            }
            if (secondarySelection != null)
            {
                foreach (IEvaluation eval in secondarySelection)
                {
                    if (!(eval is INominalFace))
                        return false;
                }
            }
            return true;
        }
    }
}
