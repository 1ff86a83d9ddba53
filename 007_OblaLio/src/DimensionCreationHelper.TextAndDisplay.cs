/*
 * Builds dimension text notes and the display and geometry data for linear, chamfer, arc-length,
 * angular, diameter and radial dimensions. The public display factories check their inputs,
 * substitute DefaultDimensionPosition when no position is given and compute a text point from the
 * untrimmed geometry. They then call an overload that derives the two end points and a signed
 * offset from that point. The geometry factories move the drawing plane into each reference's own
 * space with the inverse of its transformToPlane matrix, project the derived curve onto it and map
 * the result back with the same matrix. Most failures return a shared invalid instance instead of
 * null, the Try methods return false, and the text helpers replace a note's evaluated frame with a
 * LeaderCurveNoteFrame placed at a parameter on the dimension curve.
 */
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using Accuracy = OblaLio.Geometry.Accuracy;

namespace OblaLio
{
    public partial class DimensionCreationHelper
    {
        /// <summary>
        /// Creates the note with the given default paragraph properties, then passes it to
        /// ChangeLinearDimensionTextPosition to be placed; the same note is returned whether or not
        /// that call moved it.
        /// </summary>
        public static INote CreateLinearDimensionText(IDimension dimension, Point3D? textPos, IDimensionPresentation dimPresentation, double? hitRadius, ITextParagraphProperties defaultTextProperties)
        {
            var noteMaster = DimensionTextHelper.CreateDimensionTextNote(dimPresentation, null, defaultTextProperties);
            ChangeLinearDimensionTextPosition(noteMaster, textPos, dimPresentation, hitRadius);
            return noteMaster;
        }

        /// <summary>
        /// Same as the overload above, with null default text properties.
        /// </summary>
        public static INote CreateLinearDimensionText(IDimension dimension, Point3D? textPos, IDimensionPresentation dimPresentation, double? hitRadius)
        {
            return CreateLinearDimensionText(dimension, textPos, dimPresentation, hitRadius, null);
        }

        //for ordinate dims
        public static INote CreateOrdinateDimensionText(IDimension dimension, IDimensionPresentation dimPresentation)
        {
            // Unlike the other text factories this passes 1 instead of null as the second argument
            // and sets no text position, so the note keeps the frame that CreateDimensionTextNote
            // gave it.
            var noteMaster = DimensionTextHelper.CreateDimensionTextNote(dimPresentation, 1);
            return noteMaster;
        }

        //for diameter dims
        public static void CreateDiameterDimensionText(IDimension dimension, Point3D? textPos, IDimensionPresentation dimPresentation)
        {
            var noteMaster = DimensionTextHelper.CreateDimensionTextNote(dimPresentation, null);

            // The note is repositioned only when the presentation, the note and a text position
            // are all present; otherwise it stays as created.
            if (dimPresentation != null && noteMaster != null && textPos.HasValue)
            {
                ITrimmedCurve diameterLeaderPath = dimPresentation.DimensionCurve;
                IDimensionCurveNoteFrame existingDimensionCurveFrame = noteMaster.EvaluatedFrame as IDimensionCurveNoteFrame;

                // The new frame wraps the note's current frame, so that frame must be an
                // IDimensionCurveNoteFrame; with any other frame type, or no dimension curve, the
                // note is left unchanged.
                if (existingDimensionCurveFrame != null && diameterLeaderPath != null)
                {
                    // A text point off the leader path is reduced to the parameter of its
                    // projection onto that path, so only its position along the curve matters.
                    double param = diameterLeaderPath.ProjectPointToCurve(textPos.Value).Param;
                    // The frame is built from the masters that Occurrence.GetMaster returns for
                    // the note and the presentation, not from the objects passed in.
                    LeaderCurveNoteFrame leaderCurveFrame = new LeaderCurveNoteFrame(Occurrence.GetMaster<INote>(noteMaster), Occurrence.GetMaster<IDimensionPresentation>(dimPresentation), new SymmetricIntervalOffset(diameterLeaderPath.Interval, param), existingDimensionCurveFrame);
                    noteMaster.EvaluatedFrame = leaderCurveFrame;
                }
            }
        }

        // Angular dimension text
        public static INote CreateAngularDimensionText(Point3D? textPos, IDimensionPresentation dimPresentation, double? hitRadius = null)
        {
            // Passes null as the second argument, as the diameter path does, then places the note
            // with ChangeAngularDimensionTextPosition and returns it.
            var noteMaster = DimensionTextHelper.CreateDimensionTextNote(dimPresentation, null);
            ChangeAngularDimensionTextPosition(noteMaster, textPos, dimPresentation, hitRadius);
            return noteMaster;
        }
        /// <summary>
        /// Moves an existing note along the angular dimension arc. Nothing happens unless the
        /// presentation, the note and the text position are all given, the note's frame is an
        /// IDimensionCurveNoteFrame and the presentation has a dimension curve.
        /// </summary>
        public static void ChangeAngularDimensionTextPosition(INote textNote, Point3D? textPos, IDimensionPresentation dimPresentation, double? hitRadius)
        {
            if (dimPresentation != null && textNote != null && textPos.HasValue)
            {
                ITrimmedCurve angularDimensionFrame = dimPresentation.DimensionCurve;
                IDimensionCurveNoteFrame existingDimensionCurveFrame = textNote.EvaluatedFrame as IDimensionCurveNoteFrame;
                if (existingDimensionCurveFrame != null && angularDimensionFrame != null)
                {
                    double param = angularDimensionFrame.ProjectPointToCurve(textPos.Value).Param;
                    // Snapping to the midpoint applies only when a hit radius is given; with null
                    // the projected parameter is used as it is.
                    if (hitRadius != null)
                    {
                        double midPointPos = angularDimensionFrame.ProjectPointToCurve(angularDimensionFrame.MidPoint).Param;
                        // The distance is measured between points in space, not between
                        // parameters. For example, with a hit radius of 2, a projected point 1.5
                        // from the arc midpoint snaps to the midpoint's parameter, while one 2.5
                        // away keeps its own.
                        if ((angularDimensionFrame.Evaluate(param).Point - angularDimensionFrame.MidPoint).Magnitude <= hitRadius.Value)
                        {
                            param = midPointPos;
                        }
                    }
                    // Keeps the text position on the half of the angular arc nearest its midpoint,
                    // which is the parameter of the arc's midpoint. For example, with an arc interval
                    // of 0 to 1.2 the clamp centre is 0.6.
                    param = AngleHelper.ClampAround(param, angularDimensionFrame.Interval[0.5]);
                    // The clamped parameter is stored together with the arc's interval, and the
                    // new frame wraps the previous one, so the earlier frame stays reachable from
                    // the new frame.
                    LeaderCurveNoteFrame leaderCurveFrame = new LeaderCurveNoteFrame(Occurrence.GetMaster<INote>(textNote), Occurrence.GetMaster<IDimensionPresentation>(dimPresentation), new SymmetricIntervalOffset(angularDimensionFrame.Interval, param), existingDimensionCurveFrame);
                    textNote.EvaluatedFrame = leaderCurveFrame;
                }
            }
        }

        /// <summary>
        /// Any null geometry, settings or untrimmed geometry, or invalid geometry, yields the
        /// shared InvalidDimensionData instance instead of throwing.
        /// </summary>
        public static IChamferDimensionDisplay CreateChamferDimensionDisplay(IChamferDimensionGeometry geometry, IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position)
        {
            if (null == geometry || null == settings || null == untrimmedGeometry)
                return InvalidDimensionData.Instance;
            if (!geometry.IsValid)
                return InvalidDimensionData.Instance;
            if (null == position)
                position = DefaultDimensionPosition.Instance;
            // The text point is computed from the untrimmed geometry, while the display is built
            // from the possibly trimmed geometry.
            Point3D textPoint = position.CalculateLocation(untrimmedGeometry, settings);
            return CreateChamferDimensionDisplay(geometry, textPoint, settings);
        }

        /// <summary>
        /// Both public and internal callers can reach this overload, so it checks the geometry
        /// again before using it.
        /// </summary>
        static IChamferDimensionDisplay CreateChamferDimensionDisplay(IChamferDimensionGeometry geometry, Point3D textPoint, IDetailSettings settings)
        {
            if (geometry == null || !geometry.IsValid)
                return InvalidDimensionData.Instance;

            var curve0 = geometry.GetExtensionLine(0);
            var interval0 = geometry.GetExtensionReferenceInterval(0);
            var point0 = ClosestSidePoint(curve0, interval0, textPoint);

            var param = Vector.Dot(geometry.ExtensionDirection, geometry.GetExtensionLine(0).ProjectPoint(textPoint).Point - point0);

            // The second end point is point0 moved by the chamfer value along the measurement
            // direction, so a value of 3 along X from the origin gives (3, 0, 0).
            return new ChamferDimensionDisplay(geometry, point0, point0 + (geometry.MeasurementDirection * geometry.Value), param);
        }

        public static IArcLengthRadialDimensionDisplay CreateArcLengthRadialDimensionDisplay(IArcLengthDimensionGeometry geometry, IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position)
        {
            if (null == geometry || null == settings || null == untrimmedGeometry)
                return InvalidDimensionData.Instance;
            if (!geometry.IsValid)
                return InvalidDimensionData.Instance;
            // This path also rejects invalid untrimmed geometry before a text point is computed
            // from it.
            if (!untrimmedGeometry.IsValid)
                return InvalidDimensionData.Instance;
            if (null == position)
                position = DefaultDimensionPosition.Instance;
            Point3D textPoint = position.CalculateLocation(untrimmedGeometry, settings);
            return CreateArcLengthRadialDimensionDisplay(geometry, textPoint, settings);
        }

        private static IArcLengthRadialDimensionDisplay CreateArcLengthRadialDimensionDisplay(IArcLengthDimensionGeometry geometry, Point3D textPoint, IDetailSettings settings)
        {
            if (geometry == null || !geometry.IsValid)
                return InvalidDimensionData.Instance;

            Point3D centerPoint = geometry.CenterPoint;
            ILine startExtensionLine = geometry.StartRadialExtensionLine;
            Interval startInterval = geometry.GetExtensionReferenceInterval(0);
            ILine endExtensionLine = geometry.EndRadialExtensionLine;
            Interval endInterval = geometry.GetExtensionReferenceInterval(1);

            Point3D originalPoint = geometry.CenterPoint;

            // param is the text point's radial distance outside the arc. For example, with radius
            // 10, a text point 14 from the centre gives 4, and one 7 from the centre gives -3.
            var param = (textPoint - originalPoint).Magnitude - geometry.Arc.Radius;

            // The two end points are the origins of the start and end radial extension lines, so
            // the text point affects only the offset.
            return new ArcLengthRadialDimensionDisplay(geometry, startExtensionLine.Origin, endExtensionLine.Origin, param);
        }
         

        /// <summary>
        /// Same checks and order as the arc-length factory: null inputs, invalid geometry and
        /// invalid untrimmed geometry all return the shared invalid instance.
        /// </summary>
        public static IAngularDimensionDisplay CreateAngularDimensionDisplay(IAngularDimensionGeometry geometry, IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position)
        {
            if (null == geometry || null == settings || null == untrimmedGeometry)
                return InvalidDimensionData.Instance;
            if (!geometry.IsValid)
                return InvalidDimensionData.Instance;
            if (!untrimmedGeometry.IsValid)
                return InvalidDimensionData.Instance;
            if (null == position)
                position = DefaultDimensionPosition.Instance;
            Point3D textPoint = position.CalculateLocation(untrimmedGeometry, settings);
            return CreateAngularDimensionDisplay(geometry, textPoint, settings);
        }

        private static IAngularDimensionDisplay CreateAngularDimensionDisplay(IAngularDimensionGeometry geometry, Point3D textPoint, IDetailSettings settings)
        {
            if (geometry == null || !geometry.IsValid)
                return InvalidDimensionData.Instance;

            Point3D centerPoint = geometry.CenterPoint;
            ILine frame0 = geometry.GetExtensionLine(0);
            Interval interval0 = geometry.GetExtensionReferenceInterval(0);
            ILine frame1 = geometry.GetExtensionLine(1);
            Interval interval1 = geometry.GetExtensionReferenceInterval(1);
            Point3D originalPoint = geometry.CenterPoint;

            // The text point's distance from the centre becomes the radius at which both extension
            // lines are measured.
            double originalParam = (textPoint - originalPoint).Magnitude;
            double param = Accuracy.LengthIsNegative(Vector.Dot(frame0.Direction, textPoint - originalPoint)) ? -originalParam : originalParam;
            // Each helper point is the centre moved by the signed radius along one extension
            // direction. The names are crossed: newPoint1 lies on frame0's direction and newPoint0
            // on frame1's.
            Point3D newPoint0 = centerPoint + (param * frame1.Direction);
            Point3D newPoint1 = centerPoint + (param * frame0.Direction);
            // Each helper point is paired with the line along whose direction it was built, so
            // point0 and param0 come from frame0 and interval0, and point1 comes from frame1 and
            // interval1.
            GetClosestPointAlongTrimmedCurve(frame0, interval0, newPoint1, out double param0, out Point3D point0);
            GetClosestPointAlongTrimmedCurve(frame1, interval1, newPoint0, out double param1, out Point3D point1);

            // Only param0 is stored as the offset, and a display that reports itself invalid is
            // replaced by the shared invalid instance.
            var retVal = new AngularDimensionDisplay(geometry, point0, point1, param0);
            if (!retVal.IsValid)
                return InvalidDimensionData.Instance;
            return retVal;
        }

        /// <summary>
        /// textPosition must have a value, because reading Value on an empty nullable throws
        /// InvalidOperationException; no null or validity check is made on the geometry here.
        /// </summary>
        public static IDiaRadDimensionDisplay CreatePlanarDiameterDimensionDisplay(IDiaRadDimensionGeometry geometry, Point3D? textPosition)
        {
            var displayData = new DiameterDimensionDisplay(geometry, textPosition.Value);
            return displayData;
        }

        /// <summary>
        /// Same precondition as the diameter variant: textPosition must have a value.
        /// </summary>
        public static IDiaRadDimensionDisplay CreatePlanarRadialDimensionDisplay(IDiaRadDimensionGeometry geometry, Point3D? textPosition)
        {
            var displayData = new RadialDimensionDisplay(geometry, textPosition.Value);
            return displayData;
        }
        /// <summary>
        /// Failures here return InvalidDiaRadDimensionData.Instance, and the text point is computed
        /// from the geometry itself, since no untrimmed geometry is passed.
        /// </summary>
        public static IDiaRadDimensionDisplay CreatePlanarDiameterDimensionDisplay(IDiaRadDimensionGeometry geometry, IDetailSettings settings, IDimensionPosition position)
        {
            if (null == geometry || null == settings)
                return InvalidDiaRadDimensionData.Instance;
            if (!geometry.IsValid)
                return InvalidDiaRadDimensionData.Instance;
            if (null == position)
                position = DefaultDimensionPosition.Instance;
            Point3D textPoint = position.CalculateLocation(geometry, settings);
            return CreatePlanarDiameterDimensionDisplay(geometry, textPoint);
        }

        /// <summary>
        /// Mirrors the diameter factory above, ending in a RadialDimensionDisplay.
        /// </summary>
        public static IDiaRadDimensionDisplay CreatePlanarRadialDimensionDisplay(IDiaRadDimensionGeometry geometry, IDetailSettings settings, IDimensionPosition position)
        {
            if (null == geometry || null == settings)
                return InvalidDiaRadDimensionData.Instance;
            if (!geometry.IsValid)
                return InvalidDiaRadDimensionData.Instance;
            if (null == position)
                position = DefaultDimensionPosition.Instance;
            Point3D textPoint = position.CalculateLocation(geometry, settings);
            return CreatePlanarRadialDimensionDisplay(geometry, textPoint);
        }

        public static ILinearDimensionDisplay CreateLinearDimensionDisplay(ILinearDimensionGeometry geometry, IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? preferredIndex)
        {
            if (null == geometry || null == settings || null == untrimmedGeometry)
                return InvalidDimensionData.Instance;
            if (!geometry.IsValid)
                return InvalidDimensionData.Instance;
            if (null == position)
                position = DefaultDimensionPosition.Instance;
            // preferredIndex is passed both to the position calculation and to the display
            // overload, so both use the same primary extension line.
            Point3D textPoint = position.CalculateLocation(untrimmedGeometry, settings, preferredIndex);
            return CreateLinearDimensionDisplay(geometry, textPoint, settings, preferredIndex);
        }

        public static ILinearDimensionDisplay CreateLinearDimensionDisplay(ILinearDimensionGeometry geometry, Point3D textPoint, IDetailSettings settings, int? preferredIndex)
        {
            if (geometry == null || !geometry.IsValid)
                return InvalidDimensionData.Instance;

            Point3D?[] scPoints = new Point3D?[2];
            // A side point is found on each of the two extension lines, and these two points
            // become the display's end points.
            for (int iCurve = 0; iCurve < 2; ++iCurve)
            {
                var curve = geometry.GetExtensionLine(iCurve);
                var interval = geometry.GetExtensionReferenceInterval(iCurve);
                var point = ClosestSidePoint(curve, interval, textPoint);
                scPoints[iCurve] = point;
            }

            int iPrimary = preferredIndex.HasValue ? preferredIndex.Value : 0;
            // param is the signed distance along the extension direction from the primary line's
            // side point to the text point's projection on that line. For example, a side point at
            // (0, 2, 0), a projection at (0, 7, 0) and an extension direction of +Y give 5.
            var param = Vector.Dot(geometry.ExtensionDirection, geometry.GetExtensionLine(iPrimary).ProjectPoint(textPoint).Point - scPoints[iPrimary].Value);

            return new LinearDimensionDisplay(geometry, scPoints[0].Value, scPoints[1].Value, param);
        }

        /// <summary>
        /// Point references are rejected as FreePoint, so only curves whose start and end points
        /// can be measured continue.
        /// </summary>
        public static ILinearDimensionGeometry CreatePlanarLengthDimensionGeometry(IDerivedProjectedTrimmedCurve derivedTrimCurve, Matrix transformToPlane0, Matrix transformToPlane1, IPlane plane, AlignmentDirection? alignDir, IEvalContext context, bool forcePaperSpace)
        {
            if (null == plane || null == context)
                return InvalidDimensionData.Instance;
            if (null == derivedTrimCurve)
                return InvalidDimensionData.Instance;
            if ((derivedTrimCurve is FreePoint))
                return InvalidDimensionData.Instance;

            //Curve 0
            var matrix = transformToPlane0.Inverse;
            // Inverting transformToPlane0 brings the drawing plane into the space of reference 0,
            // so the projection happens there and its result is mapped back with
            // transformToPlane0.
            var transformedPlane = plane.CreateTransformedCopy(matrix);
            var projectedTrimmedCurve0 = derivedTrimCurve.GetProjectedGeometry(context, transformedPlane, true, forcePaperSpace);
            if (null == projectedTrimmedCurve0)
                return InvalidDimensionData.Instance;

            //Curve 1
            ITrimmedCurve projectedSpatialCurve1;

            // When both transforms are equal, the single projection serves as both curves, which
            // saves a second projection.
            if (transformToPlane0 == transformToPlane1)
            {
                projectedSpatialCurve1 = projectedTrimmedCurve0;
            }
            else
            {
                var matrix2 = transformToPlane1.Inverse;
                var transformedPlane2 = plane.CreateTransformedCopy(matrix2);
                projectedSpatialCurve1 = derivedTrimCurve.GetProjectedGeometry(context, transformedPlane2, true, forcePaperSpace);
                if (null == projectedSpatialCurve1)
                    return InvalidDimensionData.Instance;
            }

            // The dimension runs from the start point of curve 0 to the end point of curve 1, each
            // mapped back to plane space by its own transform.
            var point0 = transformToPlane0 * projectedTrimmedCurve0.StartPoint;
            var point1 = transformToPlane1 * projectedSpatialCurve1.EndPoint;

            // A null or None alignment falls through to the plane-based geometry below.
            if (alignDir.HasValue && alignDir.Value != AlignmentDirection.None)
            {
                Direction measurementDir;
                Direction extensionDir;
                // Horizontal measures along the plane's X direction with extensions along Y; any
                // other non-None value measures along Y with extensions along X.
                if (alignDir.Value == AlignmentDirection.Horizontal)
                {
                    measurementDir = plane.DirX;
                    extensionDir = plane.DirY;
                }
                else
                {
                    measurementDir = plane.DirY;
                    extensionDir = plane.DirX;
                }

                return CreatePointPointLinearDirectedDimensionGeometry(point0, point1, measurementDir, extensionDir);
            }
            return CreatePointPointLinearDimensionGeometry(point0, point1, plane);

        }

        /// <summary>
        /// chamferGeometry is assigned before any check, so every early return still leaves the out
        /// parameter set, to Chamfer45Geometry.Empty.
        /// </summary>
        public static IDimensionGeometryData CreateLinearChamferDimensionGeometry(ChamferDimensionType chamferDimensionType, bool chamferFlip, IDerivedProjectedTrimmedCurve derivedTrimCurve, Matrix transformToPlane0, Matrix transformToPlane1, IPlane plane, IEvalContext context, bool forcePaperSpace, out Chamfer45Geometry chamferGeometry)
        {
            chamferGeometry = Chamfer45Geometry.Empty;

            if ((null == plane) || (null == context))
                return InvalidDimensionData.Instance;

            if (null == derivedTrimCurve)
                return InvalidDimensionData.Instance;
            if ((derivedTrimCurve is FreePoint))
                return InvalidDimensionData.Instance;

            //Curve 0
            var matrix = transformToPlane0.Inverse;
            var transformedPlane = plane.CreateTransformedCopy(matrix);
            var projectedTrimmedCurve0 = derivedTrimCurve.GetProjectedGeometry(context, transformedPlane, true, forcePaperSpace);
            if (null == projectedTrimmedCurve0)
                return InvalidDimensionData.Instance;

            //Curve 1
            ITrimmedCurve projectedSpatialCurve1;

            if (transformToPlane0 == transformToPlane1)
            {
                projectedSpatialCurve1 = projectedTrimmedCurve0;
            }
            else
            {
                var matrix2 = transformToPlane1.Inverse;
                var transformedPlane2 = plane.CreateTransformedCopy(matrix2);
                projectedSpatialCurve1 = derivedTrimCurve.GetProjectedGeometry(context, transformedPlane2, true, forcePaperSpace);
                if (null == projectedSpatialCurve1)
                    return InvalidDimensionData.Instance;
            }

            // The end points are found the same way as in CreatePlanarLengthDimensionGeometry:
            // start of curve 0 and end of curve 1, each mapped by its own transform.
            var point0 = transformToPlane0 * projectedTrimmedCurve0.StartPoint;
            var point1 = transformToPlane1 * projectedSpatialCurve1.EndPoint;

            // The flip flag reaches Is45Chamfer only for horizontal chamfer dimensions, and the
            // check uses curve 0 and the plane in reference 0's space.
            if  (ChamferDimension.Is45Chamfer(((chamferDimensionType == ChamferDimensionType.Horizontal) && chamferFlip), context, derivedTrimCurve, projectedTrimmedCurve0, transformedPlane, out chamferGeometry))
            {
                // A horizontal chamfer becomes a directed linear dimension along the chamfer's own
                // measurement and extension directions.
                if (chamferDimensionType == ChamferDimensionType.Horizontal)
                    return CreatePointPointLinearDirectedDimensionGeometry(point0, point1, chamferGeometry.MeasurementDirection, chamferGeometry.ExtensionDirection);

                // Other chamfer types get chamfer geometry built on the plane in reference 0's
                // space.
                return CreateChamferDimensionGeometry(point0, point1, chamferGeometry.MeasurementDirection, chamferGeometry.ExtensionDirection, transformedPlane);
            }

            // A curve that is not a 45-degree chamfer cannot be dimensioned here, and
            // chamferGeometry then holds whatever Is45Chamfer returned.
            return InvalidDimensionData.Instance;
           
        }

        public static ILinearDimensionGeometry CreatePlanarLinearCylinderDimensionGeometry(IDerivedCircleGeometry circleGeometry, Matrix transformToPlane0, Matrix transformToPlane1, IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference, IPlane plane, IEvalContext context, BuildVersion.MajorReleaseVersions createdInVersion)
        {
            if ((null == plane) || (null == context))
                return InvalidDimensionData.Instance;

            if (null == circleGeometry)
                return InvalidDimensionData.Instance;

            var matrix = transformToPlane0.Inverse;
            var transformedPlane = plane.CreateTransformedCopy(matrix);
            // Exactly two side curves are required; any other count, including none, makes the
            // dimension invalid.
            var projectedTrimmedCurves = circleGeometry.GetProjectedSideCurves(context, transformedPlane);
            if (projectedTrimmedCurves.Length != 2)
                return InvalidDimensionData.Instance;

            // With a different second transform, side curve 1 is taken from the second
            // projection. Curve 0 stays from the first and is mapped with transformToPlane0.
            if (transformToPlane0 != transformToPlane1)
            {
                var matrix2 = transformToPlane1.Inverse;
                var transformedPlane2 = plane.CreateTransformedCopy(matrix2);

                
                var projectedTrimmedCurves2 = circleGeometry.GetProjectedSideCurves(context, transformedPlane2);
                if (projectedTrimmedCurves2.Length != 2)
                    return InvalidDimensionData.Instance;
                projectedTrimmedCurves = new[] { projectedTrimmedCurves[0], projectedTrimmedCurves2[1] };
            }

            // Each side curve is mapped back to plane space by the transform of the reference it
            // belongs to.
            var transformedTrimmedCurves = new ITrimmedCurve[]
            {
                TrimmedCurve.Create(projectedTrimmedCurves[0], transformToPlane0),
                TrimmedCurve.Create(projectedTrimmedCurves[1], transformToPlane1)
            };

            var spatialArc = circleGeometry.GetDerivedGeometryByPlane(context, transformedPlane);
            if (null == spatialArc)
                return InvalidDimensionData.Instance;
            // The cylinder axis is taken from the arc derived in reference 0's space.
            var cylinderDirection = spatialArc.Axis.Direction;
            // Removing the plane's normal component leaves the axis direction as seen in the
            // plane. Each copy is mapped by its own transform, so the two references can differ.
            var direction0 = (transformToPlane0 * cylinderDirection).RemoveComponent(plane.DirZ);

            var direction1 = (transformToPlane1 * cylinderDirection).RemoveComponent(plane.DirZ);

            // A zero in-plane axis means the cylinder axis is along the plane normal, so the view
            // looks down the axis and no side-to-side width can be measured.
            if (direction0.IsZero)
                return InvalidDimensionData.Instance;
            // Both references must show the axis in parallel directions, or no single extension
            // direction suits both.
            if (!direction0.IsParallelTo(direction1))
                return InvalidDimensionData.Instance;

            // The extension direction is perpendicular to the projected axis within the plane. For
            // example, with the normal along Z and the axis along Y, Cross(Y, Z) gives X.
            var extensionDir = Direction.Cross(direction0, plane.DirZ);
            if (extensionDir.IsZero)
                return InvalidDimensionData.Instance;

            // Views, trim flags and the creation version are passed through to
            // CreatePlanarLinearDimensionGeometry unchanged.
            return CreatePlanarLinearDimensionGeometry(view0, view1, trimFirstReference, trimSecondReference, transformedTrimmedCurves, plane, extensionDir, createdInVersion);

        }

        /// <summary>
        /// Wraps the two-out overload and packs its curves into a two-element array; on failure
        /// trimCurves is null and the result is false.
        /// </summary>
        public static bool TryGetProjectedTrimmedCurves(IDerivedProjectedTrimmedCurve derivedTrimCurve0, IDerivedProjectedTrimmedCurve derivedTrimCurve1, Matrix transformToPlane0, Matrix transformToPlane1, IPlane plane, IEvalContext context, bool forcePaperSpace, out ITrimmedCurve[] trimCurves)
        {
            if (TryGetProjectedTrimmedCurves(derivedTrimCurve0, derivedTrimCurve1, transformToPlane0, transformToPlane1, plane, context, forcePaperSpace, out ITrimmedCurve trimCurve1, out ITrimmedCurve trimCurve2))
            {
                trimCurves = new[] { trimCurve1, trimCurve2 };
                return true;
            }

            trimCurves = null;
            return false;
        }

        internal static bool TryGetProjectedBoundedSpatials(IDerivedBoundedGeometry derivedTrimCurve0, IDerivedBoundedGeometry derivedTrimCurve1, Matrix transformToPlane0, Matrix transformToPlane1, IPlane plane,
            IEvalContext context, bool forcePaperSpace, out IBoundedSpatial[] boundedGeometries)
        {
            // boundedGeometries is set to null before any check, so every failed path leaves it
            // null.
            boundedGeometries = null;
            
            if ((null == derivedTrimCurve0) || (null == derivedTrimCurve1))
                return TryGetHelper.Failed(out boundedGeometries);

            if ((null == plane) || (null == context))
                return TryGetHelper.Failed(out boundedGeometries);

            // Each reference gets the plane moved into its own space, and both projections are
            // always computed, even when the transforms are equal.
            var matrix0 = transformToPlane0.Inverse;
            var transformedPlane0 = plane.CreateTransformedCopy(matrix0);
            
            var matrix1 = transformToPlane1.Inverse;
            var transformedPlane1 = plane.CreateTransformedCopy(matrix1);

            var derivedSpatials = new IDerivedBoundedGeometry[]
            {
                derivedTrimCurve0, derivedTrimCurve1
            };

            var transformedPlanes = new IPlane[]
            {
                transformedPlane0, transformedPlane1
            };
            var projectedBoundedSpatials = new IBoundedSpatial[]
            {
                derivedSpatials[0].GetBoundedGeometry(context, transformedPlanes[0], true, forcePaperSpace),
                derivedSpatials[1].GetBoundedGeometry(context, transformedPlanes[1], true, forcePaperSpace)
            };
            // Either projection being null fails the whole call; no partial result is returned.
            foreach (var projectedBoundedSpatial in projectedBoundedSpatials)
            {
                if (null == projectedBoundedSpatial)
                    return TryGetHelper.Failed(out boundedGeometries);
            }

            var projectedTrimmedCurve1 = projectedBoundedSpatials[0] as ITrimmedCurve;
            var projectedTrimmedCurve2 = projectedBoundedSpatials[1] as ITrimmedCurve;
            IBoundedSpatial boundedSpatial1 = null;
            IBoundedSpatial boundedSpatial2 = null;

            // The sketch test covers both inputs, so a single determinant with an
            // IDCMSketchCurveContainer parent in either one changes how both curves are rebuilt
            // below.
            bool isSketchEntity = derivedTrimCurve0.Determinants(context).Any(
                                      p => p.GetParent<IDCMSketchCurveContainer>() != null) ||
                                  derivedTrimCurve1.Determinants(context).Any(
                                      p => p.GetParent<IDCMSketchCurveContainer>() != null);

            // For sketch input, a projected circle or ellipse is rebuilt with TrimmedCurve.Create
            // from its underlying Curve alone rather than from the projected trimmed curve; other
            // curves keep their projected form. Either result is mapped by transformToPlane0.
            if (projectedTrimmedCurve1 != null)
                boundedSpatial1 = isSketchEntity && ((projectedTrimmedCurve1.IsGeometry<ICircle>()) || (projectedTrimmedCurve1.IsGeometry<IEllipse>()))
                        ?
                        TrimmedCurve.Create(TrimmedCurve.Create(projectedTrimmedCurve1.Curve),
                            transformToPlane0)
                        : TrimmedCurve.Create(projectedTrimmedCurve1, transformToPlane0);
            else
            {
                // A projection that is not a trimmed curve is wrapped in a
                // TransformedBoundedSpatial with the same transform.
                boundedSpatial1 = new TransformedBoundedSpatial(projectedBoundedSpatials[0],  transformToPlane0);
            }

            // Same rule for the second reference, with transformToPlane1.
            if (projectedTrimmedCurve2 != null)
                boundedSpatial2 = isSketchEntity && ((projectedTrimmedCurve2.IsGeometry<ICircle>()) || (projectedTrimmedCurve2.IsGeometry<IEllipse>()))
                        ?
                        TrimmedCurve.Create(TrimmedCurve.Create(projectedTrimmedCurve2.Curve),
                            transformToPlane1)
                        : TrimmedCurve.Create(projectedTrimmedCurve2, transformToPlane1);
            else
            {
                boundedSpatial2 = new TransformedBoundedSpatial(projectedBoundedSpatials[1], transformToPlane1);
            }
            // The array order matches the input order: index 0 for derivedTrimCurve0 and index 1
            // for derivedTrimCurve1.
            boundedGeometries = (new[] { boundedSpatial1, boundedSpatial2 });

            return true;
        }

        /// <summary>
        /// Both inputs and the plane and context must be non-null, or both out curves are set
        /// through TryGetHelper.Failed and the result is false.
        /// </summary>
        internal static bool TryGetProjectedTrimmedCurves(IDerivedProjectedTrimmedCurve derivedTrimCurve0, IDerivedProjectedTrimmedCurve derivedTrimCurve1, Matrix transformToPlane0, Matrix transformToPlane1, IPlane plane, IEvalContext context, bool forcePaperSpace, out ITrimmedCurve trimCurve1, out ITrimmedCurve trimCurve2)
        {
            if ((null == derivedTrimCurve0) || (null == derivedTrimCurve1))
                return TryGetHelper.Failed(out trimCurve1, out trimCurve2);

            if ((null == plane) || (null == context))
                return TryGetHelper.Failed(out trimCurve1, out trimCurve2);

            // Each reference's plane is moved into its own space by the inverse of its transform
            // before projection.
            var matrix0 = transformToPlane0.Inverse;
            var transformedPlane0 = plane.CreateTransformedCopy(matrix0);
            var matrix1 = transformToPlane1.Inverse;
            var transformedPlane1 = plane.CreateTransformedCopy(matrix1);

            var derivedTrimmedCurves = new IDerivedProjectedTrimmedCurve[]
            {
                derivedTrimCurve0, derivedTrimCurve1
            };
            
	        // Unlike CreatePlanarLengthDimensionGeometry, both curves are always projected
	        // separately, even with equal transforms.
	        var projectedTrimmedCurves = new ITrimmedCurve[]
	        {
		        derivedTrimmedCurves[0].GetProjectedGeometry(context, transformedPlane0, true, forcePaperSpace),
		        derivedTrimmedCurves[1].GetProjectedGeometry(context, transformedPlane1, true, forcePaperSpace)
	        };
	        foreach (var projectedTrimmedCurve in projectedTrimmedCurves)
	        {
		        if (null == projectedTrimmedCurve)
			        return TryGetHelper.Failed(out trimCurve1, out trimCurve2);
	        }
            // Each projected curve is mapped back to plane space by the transform of its own
            // reference, in input order.
            trimCurve1 = TrimmedCurve.Create(projectedTrimmedCurves[0], transformToPlane0);
            trimCurve2 = TrimmedCurve.Create(projectedTrimmedCurves[1], transformToPlane1);
            return true;
        }
    }
}
