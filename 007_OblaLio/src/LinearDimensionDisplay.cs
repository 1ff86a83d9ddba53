/*
 * Models a placed linear dimension: the measured geometry, the two measured points, and a signed
 * offset, taken along the geometry's extension direction, at which the dimension line is drawn.
 * DrawThroughPoint is the start point moved by that offset, and DimensionCurve is a cached trimmed
 * line from there along the measurement direction to where the end point projects. The directions
 * of both extension lines and the end offset are derived from the same offset. Jog handling does
 * not change this object; it returns a new display with an adjusted offset. Many members call
 * CheckValid first and throw when the geometry is missing or invalid.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using OblaLio.Geometry;

namespace OblaLio
{
    public class LinearDimensionDisplay : ILinearDimensionDisplay, IDimensionDisplayData, IDimensionCurveDisplay, IExtensionDisplay, IHasEndPoints, ICurveAndExtensionDisplay
    {
        private ILinearDimensionGeometry geometry;
        private Point3D startPoint;
        private Point3D endPoint;
        /// <summary>
        /// Signed distance from the start point to the dimension line along
        /// geometry.ExtensionDirection; a negative value puts the line on the far side and flips
        /// StartExtensionDirection.
        /// </summary>
        private double extDistance;
        /// <summary>
        /// Filled on the first DimensionCurve read; the other fields are assigned only in
        /// constructors, so this cache cannot go stale.
        /// </summary>
        private ITrimmedCurve dimensionLine;

        void CheckValid()
        {
            if (IsValid == false)
                throw Annotations.AnnotationError.InvalidDimension;
        }

        /// <summary>
        /// Used only for the shared Invalid instance; IsValid is false because
        /// LinearDimensionGeometry.Invalid has zero directions.
        /// </summary>
        internal LinearDimensionDisplay()
        {
            geometry = LinearDimensionGeometry.Invalid;
            startPoint = endPoint = Point3D.Origin;
            extDistance = 0;
        }

        public static readonly LinearDimensionDisplay Invalid = new LinearDimensionDisplay();

        /// <summary>
        /// Nothing is validated here; a null or invalid geometry simply makes IsValid false, so the
        /// checked getters throw later.
        /// </summary>
        public LinearDimensionDisplay(ILinearDimensionGeometry geometry, Point3D startPoint, Point3D endPoint, double extDistance)
        {
            this.geometry = geometry;
            this.startPoint = startPoint;
            this.endPoint = endPoint;
            if (Accuracy.LengthIsZero(extDistance) == true)
                // In cases where extDistance = 0.4e-19 instead of 0 the StartExtensionDirection will be the opposite of the ExtensionDirection.
                // 0.5e-19 and 0.4e-19 try to avoid loss in precision when calculation StartExtensionDirection
                extDistance = 0;
            this.extDistance = extDistance;
        }

        /// <summary>
        /// extDistance is copied unchanged, so the offset keeps its length in the new frame; the
        /// dimension line cache is not copied and is rebuilt when it is next read.
        /// </summary>
        public IDimensionCurveDisplay CreateTransformedCopy(Matrix transform)
        {
            ILinearDimensionGeometry trnsGeometry = geometry.CreateTransformedCopy(transform);
            Point3D trnsStartPoint = transform * startPoint;
            Point3D trnsEndPoint = transform * endPoint;
            return new LinearDimensionDisplay(trnsGeometry, trnsStartPoint, trnsEndPoint, extDistance);
        }

        /// <summary>
        /// Throws only when the geometry is null, so an invalid but non-null geometry is still
        /// returned, unlike CheckValid.
        /// </summary>
        public ILinearDimensionGeometry Geometry { get { if (geometry == null) throw Annotations.AnnotationError.InvalidDimension; return geometry; } }
        public bool IsValid { get { return geometry != null && geometry.IsValid == true; } }

        IDimensionGeometryData IDimensionDisplayData.Geometry { get { return Geometry; } }
        /// <summary>
        /// Projects every jog onto a temporary line that runs along the start extension direction,
        /// adds extendDist and keeps the farthest result, then turns that farthest point into an
        /// offset from the start point. It returns true only when that point lies beyond the
        /// current dimension line. With jogs at parameters 2 and 5 and extendDist 1, the maximum is
        /// 6, so the line is moved to parameter 6. Empty jogLocations return false with the outputs
        /// left at zero and the origin.
        /// </summary>
        public bool IsDimensionCurveCollidingWithJogs(Point3D drawThroughPoint, double extendDist, ICollection<Point3D> jogLocations, out double newDistance, out Point3D triggerPt)
        {
            newDistance = 0;
            triggerPt = Point3D.Origin;
            CheckValid();
            ILine baseLine = new Line(geometry.GetExtensionLine(0).ProjectPoint(drawThroughPoint).Point, StartExtensionDirection); // Use a temp line from the point on the measured object to the dimension line. It's direction is the direction of the extension lines.
            // Starting at MinValue makes the first jog always win.
            double maxZSpace = double.MinValue;
            Point3D? trimPoint = null;
            foreach (Point3D point in jogLocations)
            {
                double param = baseLine.ProjectPoint(point).Param + extendDist;
                if (param > maxZSpace)
                {
                    maxZSpace = param;
                    trimPoint = baseLine.Evaluate(maxZSpace).Point;
                    triggerPt = point;
                }
            }
            if (trimPoint != null)
            {
                // Converts the trim point into the offset that the constructor expects, measured
                // from the start point along ExtensionDirection.
                double newDist = Vector.Dot(geometry.ExtensionDirection, trimPoint.Value - MeasurementStartPoint);
                double param = baseLine.ProjectPoint(trimPoint.Value).Param;
                if (Accuracy.LengthIsPositive(param))
                {
                    newDistance = newDist;
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// The trigger point is discarded; when there is no collision this same instance is
        /// returned, not a copy.
        /// </summary>
        public ILinearDimensionDisplay GetJogWiseDisplay(IDetailSettings settings, ICollection<Point3D> jogLocations)
        {
            if (IsDimensionCurveCollidingWithJogs(DrawThroughPoint, settings.ExtensionLineExtend, jogLocations, out double newDistance, out Point3D trimPoint))
            {
                return new LinearDimensionDisplay(geometry, MeasurementStartPoint, MeasurementEndPoint, newDistance);
            }
            return this;
        }

        /// <summary>
        /// Start (0,0,0), extension direction +Y and extDistance 3 give (0,3,0).
        /// </summary>
        public Point3D DrawThroughPoint { get { CheckValid(); return MeasurementStartPoint + extDistance * geometry.ExtensionDirection; } }
        public ITrimmedCurve DimensionCurve
        {
            get
            {
                if (dimensionLine == null)
                {
                    ILine unboundBar = new Line(DrawThroughPoint, geometry.MeasurementDirection);
                    // Parameter 0 is the draw-through point, and the other bound is where the end
                    // point projects, so the bar covers exactly the measured extent.
                    Interval barInterval = new Interval(0, unboundBar.ProjectPoint(MeasurementEndPoint).Param);
                    dimensionLine = new TrimmedCurve(unboundBar, barInterval);
                }
                return dimensionLine;
            }
        }
        IHasExtensionGeometry IExtensionDisplay.Geometry { get { return Geometry; } }

        // Get the direction of this display's start extension line
        public Direction StartExtensionDirection { get { return Accuracy.LengthIsNegative(StartPointToCurveDistance) == false ? geometry.ExtensionDirection : -geometry.ExtensionDirection; } }
        // Get the direction of this display's end extension line
        public Direction EndExtensionDirection { get { return Accuracy.LengthIsNegative(EndPointToCurveDistance) == false ? geometry.ExtensionDirection : -geometry.ExtensionDirection; } }

        /// <summary>
        /// Needs at least two jog vectors and uses only the last one; null or shorter arrays return
        /// the plain start point. The located jog is projected back onto the measurement line
        /// through the start point.
        /// </summary>
        public Point3D GetJogUpdatedStartPoint(Vector[] startExtensionLineJogArray)
        {
            CheckValid();
            if ((startExtensionLineJogArray != null) && (startExtensionLineJogArray.Length >= 2))
            {
                ILine MeasurementLine = new Line(MeasurementStartPoint, geometry.MeasurementDirection);
                Vector jog = startExtensionLineJogArray[startExtensionLineJogArray.Length - 1];
                Point3D jogPosition = AnnotationGeometryHelper.GetJogLocation(geometry.MeasurementDirection, StartExtensionDirection, jog, MeasurementStartPoint);
                return MeasurementLine.ProjectPoint(jogPosition).Point;
            }
            return MeasurementStartPoint;
        }
        public Point3D GetJogUpdatedEndPoint(Vector[] endExtensionLineJogArray)
        {
            CheckValid();
            if ((endExtensionLineJogArray != null) && (endExtensionLineJogArray.Length >= 2))
            {
                // Projecting the end point onto the measurement line through the start point first
                // puts both ends on one line, even when the end point is offset along the
                // extension direction.
                Point3D endPt = new Line(MeasurementStartPoint, geometry.MeasurementDirection).ProjectPoint(MeasurementEndPoint).Point;
                ILine MeasurementLine = new Line(endPt, geometry.MeasurementDirection);
                Vector jog = endExtensionLineJogArray[endExtensionLineJogArray.Length - 1];
                Point3D jogPosition = AnnotationGeometryHelper.GetJogLocation(geometry.MeasurementDirection, EndExtensionDirection, jog, endPt);
                return MeasurementLine.ProjectPoint(jogPosition).Point;
            }
            return MeasurementEndPoint;
        }

        public Point3D MeasurementStartPoint { get { CheckValid(); return startPoint; } }
        public Point3D MeasurementEndPoint { get { CheckValid(); return endPoint; } }
        /// <summary>
        /// Any index other than 1, negative ones included, returns the start point.
        /// </summary>
        public Point3D GetEndPoint(int index)
        {
            CheckValid();
            switch (index)
            {
                case 0:
                default:
                    return startPoint;
                case 1: return endPoint;
            }
        }

        /// <summary>
        /// oldTextPoint is not used; the position depends only on the geometry, the new text point
        /// and the preferred extension.
        /// </summary>
        public virtual IDimensionPosition CreateCurvePosition(Point3D? oldTextPoint, Point3D textPoint, int? preferredExtension)
        {
            return new ExtensionOffsetPosition(this.Geometry, textPoint, preferredExtension);
        }

        /// <summary>
        /// Reads the field directly and does not call CheckValid.
        /// </summary>
        public double StartPointToCurveDistance { get { return extDistance; } }
        public double EndPointToCurveDistance
        {
            get
            {
                // Start (0,0,0), end (5,1,0), extension +Y and extDistance 3: draw-through
                // (0,3,0), so the distance is 2; a negative value flips EndExtensionDirection.
                double dist = Vector.Dot(geometry.ExtensionDirection, DrawThroughPoint - MeasurementEndPoint);
                // Snapping values within tolerance to zero stops tiny negative rounding errors
                // from reversing EndExtensionDirection.
                if (Accuracy.LengthIsZero(dist) == true)
                    return 0;
                return dist;
            }
        }
    }
}
