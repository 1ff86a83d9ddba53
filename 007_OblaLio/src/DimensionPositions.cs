using System;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents positions for extension types, i.e. type that for example calls <see cref="IHasExtensionGeometry"/> or <see cref="IArcLengthDimensionGeometry"/>
    /// it is a position on the extensions line
    /// </summary>
    [Serializable]
    public class ExtensionOffsetPosition : DimensionPositionBase
    {
        /// <summary>
        /// Stores the text position as an offset within the extension interval, not as an absolute
        /// point, so the position follows the interval when the geometry changes.
        /// </summary>
        private SymmetricIntervalOffset offset;

        /// <summary>
        /// Initializes a new instance of <see cref="T:OblaLio.ExtensionOffsetPosition" /> class.
        /// </summary>
        /// <param name="geometry">an object of <see cref="T:OblaLio.IHasExtensionGeometry" /> type.</param>
        /// <param name="point">a spatial point.</param>
        /// <param name="preferredIndex">a 0-based index of the ordinate dimension; null (the default) merges the two extension lines.</param>
        public ExtensionOffsetPosition(IHasExtensionGeometry geometry, Point3D point, int? preferredIndex = null)
        {
            Argument.IsNotNull("geometry", geometry);
            // With an index, only that ordinate extension line is used; without one, the two
            // extension lines are merged into a single interval.
            if (preferredIndex.HasValue)
            {
                this.offset = DimensionPositionHelper.CalculateOrdinateExtensionSymmetricOffset(preferredIndex.Value, geometry, new Point3D?(), point);
            }
            else
            {
                this.offset = DimensionPositionHelper.CalculateExtensionSymmetricOffset(geometry, new Point3D?(), point);
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="T:OblaLio.ExtensionOffsetPosition" /> class.
        /// </summary>
        /// <param name="geometry">an object of <see cref="T:OblaLio.IHasExtensionGeometry" /> type.</param>
        /// <param name="oldTextPoint">a base point for the current text dimension position to keep the text offset with respect of the leaders' center.</param>
        /// <param name="point">a spatial point to be processed together with <paramref name="oldTextPoint" />.</param>
        /// <param name="preferredIndex">a 0-based index of the ordinate dimension.</param>
        public ExtensionOffsetPosition(IHasExtensionGeometry geometry, Point3D? oldTextPoint, Point3D point, int? preferredIndex)
        {
            Argument.IsNotNull("geometry", geometry);
            if (preferredIndex.HasValue)
            {
                this.offset = DimensionPositionHelper.CalculateOrdinateExtensionSymmetricOffset(preferredIndex.Value, geometry, oldTextPoint, point);
            }
            else
            {
                this.offset = DimensionPositionHelper.CalculateExtensionSymmetricOffset(geometry, oldTextPoint, point);
            }
        }

        /// <summary>
        /// Arc length dimensions measure the text along the start radial extension line, using the
        /// signed distance of the point from the arc.
        /// </summary>
        public static ExtensionOffsetPosition CreateArcLengthOffsetPosition(IArcLengthDimensionGeometry geometry, Point3D? oldTextPoint, Point3D point)
        {
            Argument.IsNotNull("geometry", geometry);

            SymmetricIntervalOffset offset = DimensionPositionHelper.CalculateArcLengthExtensionSymmetricOffset(geometry, oldTextPoint, point);
            return new ExtensionOffsetPosition(offset);
        }

        private ExtensionOffsetPosition(SymmetricIntervalOffset offset)
        {
            this.offset = offset;
        }

        /// <summary>
        /// Used only by CreateTransformedCopy, which sets the offset itself.
        /// </summary>
        private ExtensionOffsetPosition()
        {
        }

        /// <summary>
        /// Creates a copy transformed by a given matrix.
        /// </summary>
        /// <param name="matrix">Transformation matrix.</param>
        /// <returns>A transformed copy.</returns>
        public override IDimensionPosition CreateTransformedCopy(Matrix matrix)
        {
            ExtensionOffsetPosition res = new ExtensionOffsetPosition();
            // Only the offset is transformed; the location is computed again from whatever
            // geometry is passed to CalculateLocation.
            res.offset = (SymmetricIntervalOffset)this.offset.CreateTransformedCopy(matrix);
            return res;
        }

        /// <summary>
        /// Calculates location of the text associated with <paramref name="geometry" />.
        /// </summary>
        /// <param name="geometry">a detail geometry.</param>
        /// <param name="settings">a set of settings.</param>
        /// <param name="preferredIndex">a 0-based index of the ordinate dimension.</param>
        /// <returns>a point, where the text should be located.</returns>
        public override Point3D CalculateLocation(IHasExtensionGeometry geometry, IDetailSettings settings, int? preferredIndex)
        {
            if (preferredIndex.HasValue)
            {
                return DimensionPositionHelper.CalculateOrdinateExtensionOffsetPoint(geometry, this.offset, preferredIndex.Value);
            }
            return DimensionPositionHelper.CalculateExtensionOffsetPoint(geometry, this.offset);
        }

        /// <summary>
        /// The ordinate index is ignored because an arc length dimension has only one reference
        /// line.
        /// </summary>
        public override Point3D CalculateLocation(IArcLengthDimensionGeometry geometry, IDetailSettings settings, int? preferredIndex)
        {
            return DimensionPositionHelper.CalculateExtensionOffsetPoint(geometry, this.offset);
        }
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">a subject for comparison.</param>
        /// <returns>True if <paramref name="other" /> equals to the current object, and false otherwise</returns>
        public override bool Equals(IDimensionPosition other)
        {
            bool equals = base.Equals(other);
            if (!equals)
            {
                return false;
            }
            ExtensionOffsetPosition objectToCompare = other as ExtensionOffsetPosition;
            if (objectToCompare == null)
            {
                return false;
            }
            // Two positions are equal only if they are of the same concrete type and have equal
            // offsets.
            return this.offset == objectToCompare.offset;
        }

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>A string representation of the object.</returns>
        public override string ToString()
        {
            return base.GetType().Name + " " + this.offset.ToString();
        }
    }

    /// <summary>
    /// A helperclass for <see cref="ExtensionOffsetPosition"/>, containing
    /// a function for calculating the position of the dimension Text base on a "uncomplete" Geometry object
    /// </summary>
    internal static class DimensionPositionHelper
    {
        // angle in radians
        public static double CalculateAngleFromCircleGeometry(IHasCircleDimensionGeometry circleGeometry, Point3D point)
        {
            // A missing or invalid geometry gives 0, so the text is placed along the plane X
            // direction.
            if ((circleGeometry == null) || !circleGeometry.IsValid)
            {
                return 0.0;
            }
            IPlane plane;
            // The result of TryGetPlane is not checked, so plane must still be usable when the
            // geometry is valid.
            circleGeometry.TryGetPlane(out plane);

            Direction projectionDir = (point - circleGeometry.CenterPoint).Direction;
            double angle = 0.0;
            if (!projectionDir.IsZero)
            {
                // TryGetAngleBetween gives an unsigned angle in the range 0 to pi. The cross
                // product sign turns it into a signed angle about plane Z, so a point below X
                // gives a negative result, for example -pi/2 rather than pi/2.
                Vector.TryGetAngleBetween(plane.DirX, projectionDir, out angle);
                Direction cross = Vector.Cross(plane.DirX, projectionDir).Direction;

                // angle direction
                if (!cross.IsZero && cross.IsOppositeTo(plane.DirZ))
                {
                    angle = -angle;
                }
            }
            return angle;
        }

        public static SymmetricIntervalOffset CalculateOrdinateExtensionSymmetricOffset(int index, IHasExtensionGeometry geometry, Point3D? oldPoint, Point3D point)
        {
            if (geometry == null || !geometry.IsValid)
            {
                // The fallback 0.5 is the default offset used whenever no interval can be found.
                return new SymmetricIntervalOffset(0.5);
            }

			Interval interval;
			ILine line;
			Point3D? center;
			if (!TryGetOrdinateUnitedExtensionInterval(index, geometry, out line, out interval, out center))
            {
                return new SymmetricIntervalOffset(0.5);
            }
            // With no center, the extension lines are parallel or only one exists, so plain
            // projection onto the line is enough.
            if (!center.HasValue)
            {
                double newParam = line.ProjectPoint(point).Param;
                return new SymmetricIntervalOffset(interval, newParam);
            }

            // With a center, the lines meet. The text keeps its distance from the center and is
            // put on the same side as the old text point. For example, a point 3 from the center,
            // with the old point behind it along the line, gives center - 3 * direction.
            double sign = 1.0;

            // The side is only flipped when the old point lies behind the center by more than
            // length accuracy. A missing old point keeps the positive side.
            if (oldPoint.HasValue && Accuracy.LengthIsNegative(Vector.Dot(line.Direction, oldPoint.Value - center.Value)))
            {
                sign = -1.0;
            }

            Point3D projectPoint = center.Value + sign * (point - center.Value).Magnitude * line.Direction;
            double oldParam = line.ProjectPoint(projectPoint).Param;
            return new SymmetricIntervalOffset(interval, oldParam);
        }

        public static SymmetricIntervalOffset CalculateExtensionSymmetricOffset(IHasExtensionGeometry geometry, Point3D? oldPoint, Point3D point)
        {
            if (geometry == null || !geometry.IsValid)
            {
                return new SymmetricIntervalOffset(0.5);
            }

			Interval interval;
			ILine line;
            Point3D? center;
			if (!TryGetUnitedExtensionInterval(geometry, out line, out interval, out center))
            {
                return new SymmetricIntervalOffset(0.5);
            }
            if(!center.HasValue)
            {
                double newParam = line.ProjectPoint(point).Param;
                return new SymmetricIntervalOffset(interval, newParam);
            } 

			double sign = 1.0;

			if(oldPoint.HasValue && Accuracy.LengthIsNegative(Vector.Dot(line.Direction, oldPoint.Value - center.Value)))
			{
				sign = -1.0;
			}

			Point3D projectPoint = center.Value + sign * (point - center.Value).Magnitude * line.Direction;
			double oldParam = line.ProjectPoint(projectPoint).Param;
            return new SymmetricIntervalOffset(interval, oldParam);
        }

		public static SymmetricIntervalOffset CalculateArcLengthExtensionSymmetricOffset(IArcLengthDimensionGeometry geometry, Point3D? oldPoint, Point3D point)
        {
            if (geometry == null || !geometry.IsValid)
            {
                return new SymmetricIntervalOffset(0.5);
            }
            ILine line = geometry.StartRadialExtensionLine;
            Interval interval = geometry.GetExtensionReferenceInterval(0);

            // The name is misleading: this is the signed radial distance from the arc, not a sign.
            // A point at radius 12 on an arc of radius 10 gives +2, so the text goes 2 units
            // outward from the line origin.
            double sign = (point - geometry.Arc.Origin).Magnitude - geometry.Arc.Radius;

            Point3D projectPoint = line.Origin + sign * line.Direction;
            double newParam = line.ProjectPoint(projectPoint).Param;
            return new SymmetricIntervalOffset(interval, newParam);
        }

		public static Point3D CalculateExteriorExtensionOffsetPoint(IHasExtensionGeometry geometry, double endParam)
		{
		    Interval interval;
            ILine line;
            // Point3D.Origin is returned as a sentinel when no extension line exists.
            if (!TryGetUnitedExtensionInterval(geometry, out line, out interval))
			{
                return Point3D.Origin;
			}
            // The text sits past the interval end, going further in the direction the interval
            // runs. With end = 5 and endParam = 1.5, a forward interval gives 6.5 and a reversed
            // one gives 3.5.
            double textParam = interval.IsNegative(Accuracy.LengthAccuracy) ? interval.End - endParam : interval.End + endParam;

			return line.Evaluate(textParam).Point;
		}

        public static Point3D CalculateExteriorExtensionOffsetPoint(IArcLengthDimensionGeometry geometry, double endParam)
		{
            Interval interval = geometry.GetExtensionReferenceInterval(0);
            ILine line = geometry.StartRadialExtensionLine;
            double textParam = interval.IsNegative(Accuracy.LengthAccuracy) ? interval.End - endParam : interval.End + endParam;

			return line.Evaluate(textParam).Point;
		}

		public static Point3D CalculateExtensionOffsetPoint(IHasExtensionGeometry geometry, IIntervalOffset offset)
        {
			Interval interval;
            ILine line;
            if (!TryGetUnitedExtensionInterval(geometry, out line, out interval))
            {
                return Point3D.Origin;
            }
			// A null offset places the text at the line's parameter 0.
			double param = offset == null ? 0.0 : offset.GetParameter(interval);

            return line.Evaluate(param).Point;
        }

		public static Point3D CalculateExtensionOffsetPoint(IArcLengthDimensionGeometry geometry, IIntervalOffset offset)
        {
            Interval interval = geometry.GetExtensionReferenceInterval(0);
            ILine line = geometry.StartRadialExtensionLine;

			double param = offset == null ? 0.0 : offset.GetParameter(interval);

            return line.Evaluate(param).Point;
        }

		public static Point3D CalculateOrdinateExtensionOffsetPoint(IHasExtensionGeometry geometry, IIntervalOffset offset, int index)
        {
			Interval interval;
            ILine line;
		    Point3D? center;
            // center is ignored here. The offset alone maps onto the ordinate interval.
            if (!TryGetOrdinateUnitedExtensionInterval(index, geometry, out line, out interval, out center))
            {
                return Point3D.Origin;
            }
			double param = offset == null ? 0.0 : offset.GetParameter(interval);

            return line.Evaluate(param).Point;
        }

        internal static Point3D CalculateDefaultExtensionPoint(IHasExtensionGeometry geometry, IDetailSettings settings)
        {
            if (geometry == null || settings == null)
            {
                return Point3D.Origin;
            }
			// The default text sits one and a half leader shoulder lengths beyond the end of the
			// extension.
			return CalculateExteriorExtensionOffsetPoint(geometry, 1.5 * settings.DefaultLeaderShoulderLength);
        }

        internal static Point3D CalculateDefaultExtensionPoint(IArcLengthDimensionGeometry geometry, IDetailSettings settings)
        {
            if (geometry == null || settings == null)
            {
                return Point3D.Origin;
            }
			return CalculateExteriorExtensionOffsetPoint(geometry, 1.5 * settings.DefaultLeaderShoulderLength);
        }

        public static Point3D CalculateDefaultRadialPoint(IHasCircleDimensionGeometry geometry, IDetailSettings settings)
        {
            if (geometry == null || settings == null)
            {
                return Point3D.Origin;
            }
            Arc arc = geometry.Arc;
            IPlane geometryPlane;
            IPlane circlePlane;
            if (geometry.TryGetPlane(out geometryPlane))
            {
                // The circle plane is turned so its axes follow the geometry plane's X or Y as
                // seen inside the circle plane, so the default direction matches the view.
                circlePlane = GetActualCirclePlane(geometryPlane, arc.Circle);
            }
            else
            {
                circlePlane = arc.Plane;
            }
            Direction projectionDir;
            // A full circle or a zero radius has no midpoint direction to use, so the diagonal
            // between X and Y is used instead.
            if (arc.IsPeriodic() || Accuracy.LengthIsZero(arc.Radius))
            {
                projectionDir = (circlePlane.DirX + circlePlane.DirY).Direction;
            }
            else
            {
                projectionDir = (arc.EvalProportion(0.5).Point - arc.Origin).Direction;
            }
            // The point lies outside the circle, 1.5 shoulder lengths beyond the radius.
            return arc.Origin + (arc.Radius + 1.5 * settings.DefaultLeaderShoulderLength) * projectionDir;
        }

        private static bool TryProjectDirection(IPlane plane, Direction projDir, Direction dir, out Direction newDir)
        {
            if (plane == null)
            {
                newDir = dir;
                return false;
            }

            if (dir.IsZero)
            {
                newDir = dir;
                return false;
            }

            Direction dirZ = plane.DirZ;
            // A direction already lying in the plane needs no projection.
            if (dirZ.IsPerpendicularTo(dir))
            {
                newDir = dir;
                return true;
            }
            // The direction's tip is projected along projDir back onto the plane. The result is a
            // direction within the plane, which can be zero if dir is parallel to projDir.
            Line ray = new Line(plane.Origin + dir.UnitVector, projDir);
            Point3D point;
            if (!plane.TryGetPointInPlane(ray, out point))
            {
                newDir = dir;
                return false;
            }
            newDir = (point - plane.Origin).Direction;
            return !newDir.IsZero;
        }

        public static IPlane GetActualCirclePlane(IPlane plane, ICircle circle)
        {
            if (plane == null || (circle == null))
            {
                return plane;
            }

            Direction planeZ = plane.DirZ;
            Direction dirZ = circle.DirZ;
            // Planes whose normals are parallel are already aligned, so the geometry plane is used
            // as it is.
            if (planeZ.IsParallelTo(dirZ))
            {
                return plane;
            }

            IPlane circleP = circle.Plane;
            Direction projDir;
            if (TryProjectDirection(circleP, plane.DirZ, plane.DirX, out projDir))
            {
                // The cross products keep the new frame right-handed about the circle normal.
                return new Plane(circle.Plane.Origin, projDir, Direction.Cross(dirZ, projDir));
            }

            if (TryProjectDirection(circleP, plane.DirZ, plane.DirY, out projDir))
            {
                return new Plane(circle.Plane.Origin, Direction.Cross(projDir, dirZ), projDir);
            }

            // If neither axis can be projected, the circle's own plane is used.
            return circle.Plane;
        }

        /// <summary>
        /// Extracts interval for calculations for DimensionGeometry.
        /// </summary>
        /// <param name="geometry">a DimensionGeometry type object.</param>
        /// <param name="line">an interval line.</param>
        /// <param name="interval">a resulting interval on <paramref name="line" />.</param>
        /// <returns>True if the interval extracted, false if failed to extract.</returns>
        private static bool TryGetUnitedExtensionInterval(IHasExtensionGeometry geometry, out ILine line, out Interval interval)
        {
            Point3D? center;
            return TryGetUnitedExtensionInterval(geometry, out line, out interval, out center);
        }

        /// <summary>
        /// Extracts interval for calculations for DimensionGeometry.
        /// </summary>
        /// <param name="geometry">a DimensionGeometry type object.</param>
        /// <param name="index">index of the ordinate dimension geometry</param>
        /// <param name="line">an interval line.</param>
        /// <param name="interval">a resulting interval on <paramref name="line" />.</param>
        /// <param name="center">an optional center param.</param>
        /// <returns>True if the interval extracted, false if failed to extract.</returns>
        private static bool TryGetOrdinateUnitedExtensionInterval(int index, IHasExtensionGeometry geometry, out ILine line, out Interval interval, out Point3D? center)
        {
            center = null;
            if (geometry == null)
            {
                line = null;
                interval = Interval.Empty;
                return false;
            }
            if (!geometry.IsValid)
            {
                line = null;
                interval = Interval.Empty;
                return false;
            }
            ILine line1 = geometry.GetExtensionLine(index);
            if (line1 == null)
            {
                line = null;
                interval = Interval.Empty;
                return false;
            }
            Interval interval1 = geometry.GetExtensionReferenceInterval(index);
            line = line1;
            interval = interval1;
            return true;
        }

        /// <summary>
        /// Extracts interval for calculations for DimensionGeometry.
        /// </summary>
        /// <param name="geometry">a DimensionGeometry type object.</param>
        /// <param name="line">an interval line.</param>
        /// <param name="interval">a resulting interval on <paramref name="line" />.</param>
        /// <param name="center">an optional center param.</param>
        /// <returns>True if the interval extracted, false if failed to extract.</returns>
        private static bool TryGetUnitedExtensionInterval(IHasExtensionGeometry geometry, out ILine line, out Interval interval, out Point3D? center)
        {
            center = null;
            if (geometry == null)
            {
                line = null;
                interval = Interval.Empty;
                return false;
            }
            if (!geometry.IsValid)
            {
                line = null;
                interval = Interval.Empty;
                return false;
            }
            ILine line1 = geometry.GetExtensionLine(0);
            ILine line2 = geometry.GetExtensionLine(1);
            Interval interval1 = geometry.GetExtensionReferenceInterval(0);
            Interval interval2 = geometry.GetExtensionReferenceInterval(1);
            // If only one extension line exists, its own interval is used and there is no center.
            if (line1 == null)
            {
                if (line2 == null)
                {
                    line = null;
                    interval = Interval.Empty;
                    return false;
                }
                line = line2;
                interval = interval2;
                return true;
            }
            if (line2 == null)
            {
                line = line1;
                interval = interval1;
                return true;
            }
            line = line1;
            // The result is always expressed in line1's parameters.
            UniteExtensionIntervals(line, interval1, line2, interval2, out interval, out center);
            return true;
        }

        private static void UniteExtensionIntervals(ILine line1, Interval interval1, ILine line2, Interval interval2, out Interval combined, out Point3D? center)
        {
            center = null;
            combined = interval1;
            if (line1 == null || line2 == null)
            {
                return;
            }
            Direction line1Dir = line1.Direction;
            Direction line2Dir = line2.Direction;
            // For parallel lines, line2's end points are projected onto line1 and the interval is
            // widened to cover both lines.
            if (line1Dir.IsParallelTo(line2Dir))
            {
                if (!(interval2.IsEmpty))
                {
                    combined = Interval.Include(combined, line1.ProjectPoint(line2.Evaluate(interval2.Start).Point).Param);
                    combined = Interval.Include(combined, line1.ProjectPoint(line2.Evaluate(interval2.End).Point).Param);
                }
                return;
            }
            Point3D point;
            // For lines that meet, the interval stays line1's own, and the intersection becomes
            // the center used for placement by distance. If the lines neither are parallel nor
            // meet, there is no center.
            if (DimensionHelper.TryGetIntersection(line1, line2, out point))
            {
                center = point;
                combined = interval1;
                return;
            }
        }

        private static Interval MakeOffsetIntervalFromCenter(ILine line, Interval interval, Point3D center, ILine targetLine)
        {
            if (interval.IsEmpty)
            {
                return Interval.Empty;
            }
            // Each interval end is measured as a signed distance from the center along the source
            // line, then the same distance is mapped onto the target line.
            double param1 = Vector.Dot(line.Direction, line.Evaluate(interval.Start).Point - center);
            double param2 = Vector.Dot(line.Direction, line.Evaluate(interval.End).Point - center);
            double offset1 = targetLine.ProjectPoint(center + param1 * targetLine.Direction).Param;
            double offset2 = targetLine.ProjectPoint(center + param2 * targetLine.Direction).Param;
            return Interval.CreatePositive(offset1, offset2);
        }
    }

    /// <summary>
    /// Structure defines a pair of points, representing a dimension gap.
    /// This is a temporary solution while this kind of structure is not presented in the Api.
    /// </summary>
    /// <remarks>
    ///
    ///    ....{ Lines }       -->    .... {} .... // the gap in the middle
    ///
    /// </remarks>
    public struct DimensionBreakLine
    {
        /// <summary>
        /// Stores the gap end points in pairs as given. The struct does not check the count.
        /// </summary>
        private Point3D[] lines;

        /// <summary>
        /// Points between which the dimension is broken.
        /// </summary>
        public Point3D[] Lines
        {
            get { return this.lines; }
            set { this.lines = value; }
        }
    }
}
