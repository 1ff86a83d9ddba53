/*
 * Describes an arc-length dimension as an arc plus a plane, and exposes the arc's length as the
 * measured value along with the center, radius, directions and extension lines that a display
 * needs. The geometric getters first check that both the arc and the plane are set, and throw
 * AnnotationError.InvalidDimension if either is missing. The isLinear flag switches the extension
 * lines from radial, where each runs through its own end of the arc, to parallel, where both
 * follow the center-to-midpoint direction. Transforming or trimming creates a new instance, so the
 * lazily cached length is never shared between copies.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio
{
    public class ArcLengthDimensionGeometry : IArcLengthDimensionGeometry, IDimensionGeometryData, IHasCircleDimensionGeometry, IHasMeasurementCenter, IHasRadiusDimension, IHasRadius, IHasExtensionGeometry
    {
        private Arc arc;

        private readonly IPlane plane;

        private double? arcLength;

        /// <summary>
        /// When true, both directions and both extension lines use the origin-to-midpoint direction
        /// instead of each end's own radial direction.
        /// </summary>
        private bool isLinear;

        public bool IsValid
        {
            get
            {
                if (arc != null)
                    return plane != null;
                return false;
            }
        }

        public bool IsLinear => isLinear;

        private void CheckValid()
        {
            if (!IsValid)
            {
                throw AnnotationError.InvalidDimension;
            }
        }

        public ArcLengthDimensionGeometry(Arc arc, IPlane plane, bool isLinear)
        {
            this.arc = arc;
            this.plane = plane;
            this.isLinear = isLinear;
        }

        /// <summary>
        /// This is the radial line from the arc's start point, pointing away from the center;
        /// unlike GetExtensionLine it ignores isLinear.
        /// </summary>
        public ILine StartRadialExtensionLine
        {
            get
            {
                CheckValid();
                return new Line(arc.StartPoint, (arc.StartPoint - arc.Origin).Direction);
            }
        }

        public ILine EndRadialExtensionLine
        {
            get
            {
                CheckValid();
                return new Line(arc.EndPoint, (arc.EndPoint - arc.Origin).Direction);
            }
        }

        public Direction StartDirection
        {
            get
            {
                CheckValid();
                // In linear mode both ends report the same direction, so the extension lines drawn
                // from StartPoint and EndPoint are parallel.
                if (isLinear)
                {
                    return (arc.MidPoint - arc.Origin).Direction;
                }
                return (arc.StartPoint - arc.Origin).Direction;
            }
        }

        public Direction EndDirection
        {
            get
            {
                CheckValid();
                if (isLinear)
                {
                    return (arc.MidPoint - arc.Origin).Direction;
                }
                return (arc.EndPoint - arc.Origin).Direction;
            }
        }

        public double Value => ArcLength;

        public double Radius => arc.Radius;

        public Arc Arc => arc;

        /// <summary>
        /// The length is taken from arc.Length only on the first read and cached after that; a
        /// transformed or trimmed copy starts with an empty cache and computes its own length.
        /// Reading this value does not go through CheckValid.
        /// </summary>
        public double ArcLength
        {
            get
            {
                if (!arcLength.HasValue)
                {
                    arcLength = arc.Length;
                }
                return arcLength.Value;
            }
        }

        public Point3D CenterPoint
        {
            get
            {
                CheckValid();
                return arc.Origin;
            }
        }

        /// <summary>
        /// This returns true in every case, even when the plane field is null.
        /// </summary>
        public bool TryGetPlane(out IPlane plane)
        {
            plane = this.plane;
            return true;
        }

        public ILine GetExtensionLine(int index)
        {
            CheckValid();
            // Index 1 selects the end point's line; 0 and any other value, including negatives,
            // fall through to the default start-point line.
            switch (index)
            {
                default:
                    if (isLinear)
                    {
                        return new Line(arc.StartPoint, (arc.MidPoint - arc.Origin).Direction);
                    }
                    return new Line(arc.StartPoint, (arc.StartPoint - arc.Origin).Direction);
                case 1:
                    if (isLinear)
                    {
                        return new Line(arc.EndPoint, (arc.MidPoint - arc.Origin).Direction);
                    }
                    return new Line(arc.EndPoint, (arc.EndPoint - arc.Origin).Direction);
            }
        }

        public Interval GetExtensionReferenceInterval(int index)
        {
            CheckValid();
            // For every index of a valid geometry, this returns an empty interval from zero to
            // zero.
            return new Interval(0.0, 0.0);
        }

        /// <summary>
        /// The preferred index is not used; DimensionCreationHelper builds the display from this
        /// geometry, the untrimmed geometry, the settings and the position, and both explicit
        /// interface versions forward here.
        /// </summary>
        public IArcLengthDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            return DimensionCreationHelper.CreateArcLengthRadialDimensionDisplay(this, untrimmedGeometry, settings, position);
        }

        IDimensionCurveDisplay IDimensionGeometryData.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            return CreateDisplay(untrimmedGeometry, settings, position, prefferedIndex);
        }

        IExtensionDisplay IHasExtensionGeometry.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            return CreateDisplay(untrimmedGeometry, settings, position, prefferedIndex);
        }

        public IArcLengthDimensionGeometry CreateTransformedCopy(Matrix trans)
        {
            // The plane and the arc are transformed separately with the same matrix, and the
            // linear flag is carried over unchanged.
            IPlane plane = this.plane.CreateTransformedCopy(trans);
            return new ArcLengthDimensionGeometry(arc.CreateTransformedCopy(trans), plane, isLinear);
        }

        IDimensionGeometryData IDimensionGeometryData.CreateTransformedCopy(Matrix trans)
        {
            return CreateTransformedCopy(trans);
        }

        /// <summary>
        /// Returns Different when the other geometry is not an arc-length dimension, Similar when
        /// the value, either direction or the center differs, and Same only when all four match.
        /// Example: two arcs of equal length about the same center, one rotated against the other,
        /// have equal values but different start directions, so the result is Similar.
        /// </summary>
        public GeometryComparison CompareTo(IDimensionGeometryData otherGeom)
        {
            if (!(otherGeom is IArcLengthDimensionGeometry arcLengthDimensionGeometry))
            {
                return GeometryComparison.Different;
            }
            if (!Accuracy.EqualDoubles(((IDimensionGeometryData)arcLengthDimensionGeometry).Value, Value))
            {
                return GeometryComparison.Similar;
            }
            if (!StartDirection.IsSameAs(arcLengthDimensionGeometry.StartDirection))
            {
                return GeometryComparison.Similar;
            }
            if (!EndDirection.IsSameAs(arcLengthDimensionGeometry.EndDirection))
            {
                return GeometryComparison.Similar;
            }
            if (CenterPoint != ((IHasMeasurementCenter)arcLengthDimensionGeometry).CenterPoint)
            {
                return GeometryComparison.Similar;
            }
            return GeometryComparison.Same;
        }

        public IArcLengthDimensionGeometry CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
        {
            // The views and the trim flags play no part; the result is a new instance over the
            // same arc and plane, so trimming never changes the measured length.
            return new ArcLengthDimensionGeometry(arc, plane, isLinear);
        }

        IDimensionGeometryData IDimensionGeometryData.CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
        {
            return new ArcLengthDimensionGeometry(arc, plane, isLinear);
        }
    }
}
