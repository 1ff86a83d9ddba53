/*
 * Computes center line geometry in a drawing view and turns it into display polylines.
 * CalculateCenterLineGeometry takes a line from an axis or origin of the geometry and brings it
 * into view coordinates. It bounds the geometry with TryGetBoundingBox, then intersects that box
 * with either one free line or two cross lines through the center to find each end. Default ends
 * extend past the box by the detail settings' extension, and stored relative offsets replace them.
 * TryCreateCenterLineDisplay reads the resulting end points and emits segments, rejecting the
 * InvalidCenterLineData returned for degenerate cases through IsValid.
 */
using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using UI = OblaLio.UserInterface;

namespace OblaLio
{
    public class CenterLineHelper
    {
        /// <summary>
        /// This is a marginal accuracy the center lines extends that avoids its ends coinciding
        /// </summary>
        private const double centerLineAccuracyExtend = 1.103;

        /// <summary>
        /// Bounds the geometry in view space. The plane is moved into the geometry's local space
        /// with the inverse transform, and extreme points are found along its Y and X directions.
        /// The box of those points is then mapped back with transform. Returns false only when no
        /// bounded spatial exists; if both extreme searches fail it still returns true, with an
        /// empty box.
        /// </summary>
        private static bool TryGetBoundingBox(IGeometric geometric, IPlane plane, IEvalContext context, Matrix transform, out Box box)
        {
            box = Box.Empty;

            // get the bounded spatial
            IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
            if (!NominalBoundedSpatialHelper.TryGetBoundedSpatial(geometric, out boundedSpatial))
                return false;

            // transform the plane to bring it into the local space of geometry
            IPlane localPlane = plane.CreateTransformedCopy(transform.Inverse);

            // calculate the bounding box in the local space of e.geometry
            Point3D pos1, pos2;
            // Each direction may fail on its own; the other still adds its points.
            if (TryGetExtremesAlongLineOld(boundedSpatial, localPlane.DirY, out pos1, out pos2))
            {
                box = box.Include(pos1);
                box = box.Include(pos2);
            }

            if (TryGetExtremesAlongLineOld(boundedSpatial, localPlane.DirX, out pos1, out pos2))
            {
                box = box.Include(pos1);
                box = box.Include(pos2);
            }

            // transform the bounding box back to reality
            box = transform * box;
            return true;

        }

        /// <summary>
        /// Returns the extreme points of boundedSpatial against and along dir in start and end, respectively.
        /// </summary>
        private static bool TryGetExtremesAlongLineOld(IBoundedSpatial boundedSpatial, Direction dir, out Point3D start, out Point3D end)
        {
            if (boundedSpatial == null)
                return TryGetHelper.Failed(out start, out end);
            Direction dirX = dir.ArbitraryPerpendicular;
            Direction dirY = Direction.Cross(dir, dirX);

            // Get the point with the smallest x-coordinate
            if (!BoundedSpatialHelper.TryGetExtremePoint(boundedSpatial, -dir, dirX, dirY, out start))
            {
                return TryGetHelper.Failed(out start, out end);
            }
            // Get the point with the largest x-coordinate
            if (BoundedSpatialHelper.TryGetExtremePoint(boundedSpatial, dir, dirX, dirY, out end))
                return true; // Coordinates successfully collected

            // Fail for some reason
            return TryGetHelper.Failed(out start, out end);
        }

        /// <summary>
        /// Returns a filled CenterLineGeometry or the shared InvalidCenterLineData instance. The
        /// free case fills only the NorthFree and SouthFree entries, and the cross case only North,
        /// South, East and West.
        /// </summary>
        public static ICenterLineGeometry CalculateCenterLineGeometry(IGeometric geometric, IDictionary<ExtensibleEnum<CenterLineOffsetType>, double?> offsetTable, IEvalContext context, IDrawingView view, IDetailSettings detailSettings, IPlane plane, BuildVersion.MajorReleaseVersions createdInVersion)
        {
            var centerLineData = new CenterLineGeometry();
            ILine result = null;

            // Maps geometry coordinates into view coordinates. The same transform is applied to
            // the axis, the origin and the bounding box.
            Matrix transform = AnnotationViewHelper.GetTransform(view);
            bool isFlat = true;
            IGeometry geom;
            if (!geometric.TryGetGeometry(out geom))
                return InvalidCenterLineData.Instance;

            // An axis gives the line directly. Geometry with only an origin gets a line through
            // that origin along the plane normal, which sends it to the cross branch below.
            IHasAxis hasAxis = geom as IHasAxis;
            if (hasAxis != null)
            {
                result = hasAxis.Axis.CreateTransformedCopy(transform);
            }
            else
            {
                IHasOrigin hasOrigin = geom as IHasOrigin;
                if (hasOrigin != null)
                {
                    // A sphere's origin is kept as it is rather than projected onto the plane.
                    if (hasOrigin is ISphere)
                        isFlat = false;
                    result = new Line(transform * hasOrigin.Origin, plane.DirZ);
                }
            }
            if (result == null)
                return InvalidCenterLineData.Instance;

            //the distance between north and south, west and east in the view coordinates equal to the extension of the center line lines in the both directions 
            double centerLineExtend = detailSettings.CenterLinesExtend;

            // Flat geometry has its center projected onto the view plane, so every line starts on
            // the plane.
            Point3D center = isFlat ? plane.ProjectPoint(result.Origin).Point : result.Origin;

            Box box = Box.Empty;
            if (!TryGetBoundingBox(geometric, plane, context, transform, out box))
                return InvalidCenterLineData.Instance;

            centerLineData.CenterPoint = center;
            // Including the center at two z values makes lines through it cross the box even when
            // the box is empty or does not reach the center.
            box = box.Include(new Point3D(center.X, center.Y, 10));
            box = box.Include(new Point3D(center.X, center.Y, -10));

            // An axis that is not parallel to the plane normal is drawn as one free line along its
            // projection. An axis along the normal, or an origin-only line, becomes a cross.
            if (!result.Direction.IsParallelTo(plane.DirZ))
            {
                centerLineData.IsCross = false;
                double north, south;
                // Projecting two points one unit to either side of the origin gives the axis
                // direction as seen on the plane. If both project to the same point, the direction
                // is zero and the result is invalid.
                Point3D bb1 = plane.ProjectPoint(result.Origin + 1 * result.Direction).Point;
                Point3D bb2 = plane.ProjectPoint(result.Origin - 1 * result.Direction).Point;
                Direction bbDir = (bb1 - bb2).Direction;
                if (bbDir.IsZero)
                    return InvalidCenterLineData.Instance;

                var northSouthLine = new Line(center, -bbDir);
                centerLineData.NorthSouthLine = northSouthLine;
                if (box.Intersect(northSouthLine, out south, out north))
                {
                    // Only definitions created before Release4 reject a box whose extent along the
                    // line is zero; newer ones keep a zero-length interval.
                    if (createdInVersion < BuildVersion.MajorReleaseVersions.Release4 && Accuracy.EqualDoubles(north, south))
                        return InvalidCenterLineData.Instance;

                    centerLineData.NorthSouthLineInterval = new Interval(south,north);

                    // Default ends lie outside the box by the extension plus a small margin. For
                    // example, with south -3, north 5 and CenterLinesExtend 2, NorthFree snaps at
                    // 7 and SouthFree at -5, each pushed a further 1.103 times LengthAccuracy
                    // outward.
                    centerLineData.SnapParams[CenterLineOffsetType.NorthFree] = north + centerLineExtend + centerLineAccuracyExtend * Accuracy.LengthAccuracy;
                    centerLineData.SnapParams[CenterLineOffsetType.SouthFree] = south - centerLineExtend - centerLineAccuracyExtend * Accuracy.LengthAccuracy;

                    double northOffset = centerLineData.SnapParams[CenterLineOffsetType.NorthFree].Value;
                    double southOffset = centerLineData.SnapParams[CenterLineOffsetType.SouthFree].Value;

                    // The stored NorthFree and SouthFree offsets are relative to the box interval.
                    // When set, they replace the snap parameters, while SnapParams keeps the
                    // defaults.
                    var eastOffset = offsetTable[CenterLineOffsetType.NorthFree];
                    var westOffset = offsetTable[CenterLineOffsetType.SouthFree];

                    if (eastOffset.HasValue)
                    {
                        northOffset = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(centerLineData.NorthSouthLineInterval, eastOffset.Value);
                    }
                    if (westOffset.HasValue)
                    {
                        southOffset = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(centerLineData.NorthSouthLineInterval, westOffset.Value);
                    }

                    centerLineData.ActualParams[CenterLineOffsetType.NorthFree] = northOffset;
                    centerLineData.ActualParams[CenterLineOffsetType.SouthFree] = southOffset;

                    // End points are evaluated on the line at the final parameters, not at the
                    // snap ones.
                    centerLineData.Points[CenterLineOffsetType.NorthFree] = centerLineData.NorthSouthLine.Evaluate(northOffset).Point;
                    centerLineData.Points[CenterLineOffsetType.SouthFree] = centerLineData.NorthSouthLine.Evaluate(southOffset).Point;
                }
                else
                    return InvalidCenterLineData.Instance;
            }
            else
            {
                // Cross lines follow the plane axes: north-south along DirY and east-west along
                // DirX.
                centerLineData.IsCross = true;

                double north, south, east, west;
                centerLineData.NorthSouthLine = new Line(center, plane.DirY);
                centerLineData.EastWestLine = new Line(center, plane.DirX);

                if (box.Intersect(centerLineData.EastWestLine, out west, out east))
                {
                    // Unlike the free case, a zero-length interval is invalid here whatever the
                    // creation version.
                    if (Accuracy.EqualDoubles(west, east))
                        return InvalidCenterLineData.Instance;
                    centerLineData.EastWestLineInterval = new Interval(west, east);
                    centerLineData.SnapParams[CenterLineOffsetType.West] = west - centerLineExtend - centerLineAccuracyExtend * Accuracy.LengthAccuracy;
                    centerLineData.SnapParams[CenterLineOffsetType.East] = east + centerLineExtend + centerLineAccuracyExtend * Accuracy.LengthAccuracy;

                    // A null offset keeps the default snap parameter; a set one is converted
                    // against the east-west interval.
                    var eastOffset = offsetTable[CenterLineOffsetType.East];
                    var westOffset = offsetTable[CenterLineOffsetType.West];

                    double eastParam = centerLineData.SnapParams[CenterLineOffsetType.East].Value;
                    double westParam = centerLineData.SnapParams[CenterLineOffsetType.West].Value;

                    if (eastOffset.HasValue)
                    {
                        eastParam = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(centerLineData.EastWestLineInterval, eastOffset.Value);
                    }
                    if (westOffset.HasValue)
                    {
                        westParam = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(centerLineData.EastWestLineInterval, westOffset.Value);
                    }
                    centerLineData.ActualParams[CenterLineOffsetType.East] = eastParam;
                    centerLineData.ActualParams[CenterLineOffsetType.West] = westParam;

                    centerLineData.Points[CenterLineOffsetType.West] = centerLineData.EastWestLine.Evaluate(westParam).Point;
                    centerLineData.Points[CenterLineOffsetType.East] = centerLineData.EastWestLine.Evaluate(eastParam).Point;
                }
                else
                    return InvalidCenterLineData.Instance;
                
                // The north-south pass mirrors the east-west one, with the same extension rule and
                // zero-length check.
                if (box.Intersect(centerLineData.NorthSouthLine, out south, out north))
                {
                    if (Accuracy.EqualDoubles(south, north))
                        return InvalidCenterLineData.Instance;
                    centerLineData.NorthSouthLineInterval = new Interval(south, north);
                    centerLineData.SnapParams[CenterLineOffsetType.North] = north + centerLineExtend + centerLineAccuracyExtend * Accuracy.LengthAccuracy;
                    centerLineData.SnapParams[CenterLineOffsetType.South] = south - centerLineExtend- centerLineAccuracyExtend * Accuracy.LengthAccuracy;

                    double northOffset = centerLineData.SnapParams[CenterLineOffsetType.North].Value;
                    double southOffset = centerLineData.SnapParams[CenterLineOffsetType.South].Value;

                    var northOffsetRelative = offsetTable[CenterLineOffsetType.North];
                    var southOffsetRelative = offsetTable[CenterLineOffsetType.South];

                    if (northOffsetRelative.HasValue)
                    {
                        northOffset = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(centerLineData.NorthSouthLineInterval, northOffsetRelative.Value);
                    }
                    if (southOffsetRelative.HasValue)
                    {
                        southOffset = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(centerLineData.NorthSouthLineInterval, southOffsetRelative.Value);
                    }
                    centerLineData.ActualParams[CenterLineOffsetType.North] = northOffset;
                    centerLineData.ActualParams[CenterLineOffsetType.South] = southOffset;

                    centerLineData.Points[CenterLineOffsetType.North] = centerLineData.NorthSouthLine.Evaluate(northOffset).Point;
                    centerLineData.Points[CenterLineOffsetType.South] = centerLineData.NorthSouthLine.Evaluate(southOffset).Point;
                }
                else
                    return InvalidCenterLineData.Instance;
            }

            return centerLineData;
        }

        /// <summary>
        /// Appends display polylines to solidLines and returns true. It returns false without
        /// adding anything when data is null, invalid or missing a needed end point. IsValid is
        /// tested first because every other InvalidCenterLineData member throws.
        /// </summary>
        public static bool TryCreateCenterLineDisplay(ICenterLineGeometry data, ICollection<Point3D[]> solidLines)
        {
            if (data == null || !data.IsValid)
                return false;

            if (data.IsCross)
            {
                if (!data.Points.ContainsKey(CenterLineOffsetType.South) || !data.Points.ContainsKey(CenterLineOffsetType.North) || !data.Points.ContainsKey(CenterLineOffsetType.West) || !data.Points.ContainsKey(CenterLineOffsetType.East))
                    return false;
                // A cross is drawn as four arms from the center, and each array lists the arm's
                // EndPoint before its StartPoint.
                LineSegment line1 = new LineSegment(data.CenterPoint, data.Points[CenterLineOffsetType.South]);
                LineSegment line2 = new LineSegment(data.CenterPoint, data.Points[CenterLineOffsetType.North]);
                solidLines.Add((new Point3D[] { line1.EndPoint, line1.StartPoint }));
                solidLines.Add((new Point3D[] { line2.EndPoint, line2.StartPoint }));

                LineSegment line3 = new LineSegment(data.CenterPoint, data.Points[CenterLineOffsetType.West]);
                LineSegment line4 = new LineSegment(data.CenterPoint, data.Points[CenterLineOffsetType.East]);
                solidLines.Add((new Point3D[] { line3.EndPoint, line3.StartPoint }));
                solidLines.Add((new Point3D[] { line4.EndPoint, line4.StartPoint }));
                
            }
            else
            {
                if (!data.Points.ContainsKey(CenterLineOffsetType.NorthFree) || !data.Points.ContainsKey(CenterLineOffsetType.SouthFree))
                    return false;
                // A free line is one segment between its two ends, tessellated at the scene's
                // current quality.
                LineSegment line = new LineSegment(data.Points[CenterLineOffsetType.NorthFree], data.Points[CenterLineOffsetType.SouthFree]);
                solidLines.Add(line.GetPolyline((PolylineAccuracy)UI.GraphicsSceneContext.TessellationQuality));
            }
            return true;
        }
    }
}
