/*
 * Turns an arc-length geometry, two measurement points and an offset into the displayed dimension
 * arc. For linear geometry, the constructor works out how far the dimension arc sits along the
 * parallel extension lines. TrimmedArc then lazily builds the arc by pushing both measurement
 * points out by that offset along the geometry's start and end directions. A transformed copy goes
 * back through the constructor, so the derived distance and the cached arc are recomputed for the
 * new position.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio
{
    public class ArcLengthRadialDimensionDisplay : IArcLengthRadialDimensionDisplay, IArcLengthDimensionDisplay, IDimensionDisplayData, IDimensionCurveDisplay, IExtensionDisplay, IHasEndPoints, ICurveAndExtensionDisplay
    {
        private IArcLengthDimensionGeometry geometry;

        private Point3D startPoint;

        private Point3D endPoint;

        private double startPointToArcDistance;

        private Arc trimmedArc;

        /// <summary>
        /// This is the distance along the parallel extension lines from the measured arc to the
        /// dimension arc; it stays 0 for radial geometry.
        /// </summary>
        private double orthogonalDistance;

        public bool IsValid
        {
            get
            {
                if (geometry != null)
                {
                    return ((IDimensionGeometryData)geometry).IsValid;
                }
                return false;
            }
        }

        private void CheckValid()
        {
            if (!IsValid)
            {
                throw AnnotationError.InvalidDimension;
            }
        }

        public ArcLengthRadialDimensionDisplay(IArcLengthDimensionGeometry geometry, Point3D startPoint, Point3D endPoint, double startPointToArcDistance)
        {
            this.geometry = geometry;
            this.startPoint = startPoint;
            this.endPoint = endPoint;
            this.startPointToArcDistance = startPointToArcDistance;
            trimmedArc = null;
            orthogonalDistance = 0.0;
            // The geometry argument must be non-null, because IsLinear is read here before any
            // validity check.
            if (geometry.IsLinear)
            {
                double radius = ((IHasCircleDimensionGeometry)geometry).Arc.Radius;
                double num = startPointToArcDistance + radius;
                Point3D centerPoint = ((IHasMeasurementCenter)geometry).CenterPoint;
                double magnitude = (((IHasCurve)((IHasExtensionGeometry)geometry).GetExtensionLine(0)).ProjectPoint(centerPoint).Point - centerPoint).Magnitude;
                // A point on that line at distance R from the center lies sqrt(R²−m²) from the
                // foot of the perpendicular, so subtracting the value for radius r from the value
                // for radius r+d gives the travel along the line. Example: r=10, d=2 and m=6 give
                // sqrt(108)≈10.39 minus 8, about 2.39. Math.Abs keeps both square-root arguments
                // non-negative when m is larger than a radius.
                orthogonalDistance = Math.Sqrt(Math.Abs(num * num - magnitude * magnitude)) - Math.Sqrt(Math.Abs(radius * radius - magnitude * magnitude));
            }
            IsValid.ToString();
        }

        public IDimensionCurveDisplay CreateTransformedCopy(Matrix transform)
        {
            IArcLengthDimensionGeometry geometry = this.geometry.CreateTransformedCopy(transform);
            // Only the points are transformed; startPointToArcDistance is passed on unchanged, and
            // the constructor recomputes orthogonalDistance from the transformed geometry.
            Point3D startPoint = transform * this.startPoint;
            Point3D endPoint = transform * this.endPoint;
            return new ArcLengthRadialDimensionDisplay(geometry, startPoint, endPoint, startPointToArcDistance);
        }

        public Point3D GetEndPoint(int index)
        {
            // Index 1 gives the measurement end point; any other index gives the start point.
            switch (index)
            {
                default:
                    return MeasurementStartPoint;
                case 1:
                    return MeasurementEndPoint;
            }
        }

        public double StartPointToCurveDistance
        {
            get
            {
                CheckValid();
                return startPointToArcDistance;
            }
        }

        public double OrthogonalDistance
        {
            get
            {
                CheckValid();
                return orthogonalDistance;
            }
        }

        public ITrimmedCurve TrimmedArc
        {
            get
            {
                // The arc is built once and then reused. In linear mode both points move by
                // orthogonalDistance along the shared midpoint direction; otherwise each moves by
                // startPointToArcDistance along its own radial direction. The arc then runs from
                // the shifted start to the shifted end about the center, with the plane's Z axis
                // as its normal.
                if (trimmedArc == null)
                {
                    IArcLengthDimensionGeometry obj = geometry;
                    if (!((IDimensionGeometryData)obj).TryGetPlane(out IPlane plane))
                    {
                        throw AnnotationError.InvalidDimension;
                    }
                    double startPointToCurveDistance = geometry.IsLinear ? orthogonalDistance : StartPointToCurveDistance;
                    Point3D startPoint = MeasurementStartPoint + startPointToCurveDistance * geometry.StartDirection;
                    Point3D centerPoint = ((IHasMeasurementCenter)obj).CenterPoint;
                    Point3D endPoint = MeasurementEndPoint + startPointToCurveDistance * geometry.EndDirection;
                    trimmedArc = new Arc(centerPoint, startPoint, endPoint, ((IHasFrame)plane).DirZ);
                }
                return trimmedArc;
            }
        }

        public IArcLengthDimensionGeometry Geometry => geometry;

        IDimensionGeometryData IDimensionDisplayData.Geometry => geometry;

        public Point3D DrawThroughPoint
        {
            get
            {
                CheckValid();
                // This always offsets along the radial start line, even for linear geometry, so in
                // that mode the point can differ from the trimmed arc's start.
                return MeasurementStartPoint + StartPointToCurveDistance * ((IHasDirection)geometry.StartRadialExtensionLine).Direction;
            }
        }

        public ITrimmedCurve DimensionCurve => TrimmedArc;

        public IDimensionPosition CreateCurvePosition(Point3D? oldTextPoint, Point3D textPoint, int? preferredExtension)
        {
            // A global switch chooses between a position tied to the extension offset and a text
            // position fixed at the given point; the preferred extension is not used.
            if (AngularDimensionDisplay.WantAssociativeOffset)
            {
                return ExtensionOffsetPosition.CreateArcLengthOffsetPosition(Geometry, oldTextPoint, textPoint);
            }
            return new FixedDimensionPosition(textPoint);
        }

        IHasExtensionGeometry IExtensionDisplay.Geometry => geometry;

        public Point3D MeasurementStartPoint => startPoint;

        public Point3D MeasurementEndPoint => endPoint;

        public double EndPointToCurveDistance
        {
            get
            {
                CheckValid();
                // This is the vector from the measurement end point to the trimmed arc's end,
                // projected onto the radial end direction; it is positive when the arc end lies
                // further from the center.
                return Vector.Dot(((IHasDirection)Geometry.EndRadialExtensionLine).Direction, TrimmedArc.EndPoint - endPoint);
            }
        }
    }
}
