/*
 * Describes what a linear dimension measures: a measurement direction, an extension direction, and
 * up to two extension lines through the measured points, each with a reference interval. Validity
 * depends only on both directions being non-zero, so the zero-direction Invalid singleton makes
 * the checked accessors throw. Reference intervals and the plane are worked out on first request
 * and cached in mutable fields. Building a display and trimming against annotation views are
 * handed to DimensionCreationHelper, and transforming or trimming returns a new instance. Two
 * geometries compare as the same when their values and directions agree and their extension lines
 * coincide in either order.
 */
using System;

using OblaLio.Geometry;

namespace OblaLio
{
    public class LinearDimensionGeometry : ILinearDimensionGeometry, IDimensionGeometryData, IHasMeasurementDirection, IHasExtensionGeometry
    {
        private readonly Direction measurementDirection;
        private readonly Direction extensionDirection;
        /// <summary>
        /// Left null when the point constructor gets no start point; GetExtensionLine then returns
        /// null.
        /// </summary>
        private readonly ILine extensionLine0;
        private readonly ILine extensionLine1;
        /// <summary>
        /// Interval.Empty means the interval has not been worked out yet;
        /// GetExtensionReferenceInterval fills it in on demand.
        /// </summary>
        private Interval extensionInterval0;
        private Interval extensionInterval1;
        /// <summary>
        /// Built lazily by TryGetPlane and not carried into transformed or trimmed copies.
        /// </summary>
        private IPlane cachedPlane;

        /// <summary>
        /// Only the directions are checked; a geometry with missing extension lines still counts as
        /// valid.
        /// </summary>
        public bool IsValid { get { return measurementDirection.IsZero == false && extensionDirection.IsZero == false; } }
        protected void CheckValid()
        {
            if (IsValid == false)
                throw Annotations.AnnotationError.InvalidDimension;
        }

        internal LinearDimensionGeometry()
        {
            measurementDirection = extensionDirection = Direction.Zero;
            extensionInterval0 = extensionInterval1 = Interval.Empty;
            extensionLine0 = extensionLine0 = null;
        }

        public static readonly LinearDimensionGeometry Invalid = new LinearDimensionGeometry();

        /// <summary>
        /// Both extension lines run along extensionDirection through the given points; the
        /// intervals start Empty and are filled in later.
        /// </summary>
        public LinearDimensionGeometry(Direction measurementDirection, Direction extensionDirection, Point3D? startPoint, Point3D? endPoint)
        {
            this.measurementDirection = measurementDirection;
            this.extensionDirection = extensionDirection;
            if (startPoint.HasValue == true)
                extensionLine0 = new Line(startPoint.Value, extensionDirection);
            if (endPoint.HasValue == true)
                extensionLine1 = new Line(endPoint.Value, extensionDirection);
            extensionInterval0 = Interval.Empty;
            extensionInterval1 = Interval.Empty;
            cachedPlane = null;
        }

        /// <summary>
        /// Takes ready-made lines and intervals so that transformed and trimmed copies can keep
        /// their reference ranges.
        /// </summary>
        public LinearDimensionGeometry(Direction measurementDirection, Direction extensionDirection, ILine extensionLine0, Interval extensionInterval0, ILine extensionLine1, Interval extensionInterval1)
        {
            this.measurementDirection = measurementDirection;
            this.extensionDirection = extensionDirection;
            this.extensionLine0 = extensionLine0;
            this.extensionLine1 = extensionLine1;
            this.extensionInterval0 = extensionInterval0;
            this.extensionInterval1 = extensionInterval1;
            cachedPlane = null;
        }

        public Direction MeasurementDirection { get { CheckValid(); return measurementDirection; } }
        public Direction ExtensionDirection { get { CheckValid(); return extensionDirection; } }

        /// <summary>
        /// Projects the vector between the two line origins onto the measurement direction: origins
        /// (0,0,0) and (4,3,0) with measurement +X give 4. SignedValue gives -4 when the lines are
        /// swapped. Both return 0 when invalid instead of throwing.
        /// </summary>
        public double Value { get { if (IsValid == false) return 0; else return Math.Abs(Vector.Dot(GetExtensionLine(1).Origin - GetExtensionLine(0).Origin, this.MeasurementDirection)); } }
        public double SignedValue { get { if (IsValid == false) return 0; else return Vector.Dot(GetExtensionLine(1).Origin - GetExtensionLine(0).Origin, this.MeasurementDirection); } }
        public ILine GetExtensionLine(int index) { 
            CheckValid();
            switch (index)
            {
                case 0:
                default:
                    return extensionLine0;
                case 1: return extensionLine1;
            }
        }

        /// <summary>
        /// When no interval was given, it falls back to a zero-length interval at the parameter of
        /// the line's own origin. The result is written back to the field, so later calls reuse it.
        /// </summary>
        public Interval GetExtensionReferenceInterval(int index)
        {
            CheckValid();
            switch (index)
            {
                case 0:
                default:
                    if (extensionInterval0 == Interval.Empty)
                    {
                        ILine line = GetExtensionLine(index);
                        double param = line.ProjectPoint(line.Origin).Param;
                        extensionInterval0 = new Interval(param, param);
                    }
                    return extensionInterval0;
                case 1:
                    if (extensionInterval1 == Interval.Empty)
                    {
                        ILine line = GetExtensionLine(index);
                        double param = line.ProjectPoint(line.Origin).Param;
                        extensionInterval1 = new Interval(param, param);
                    }
                    return extensionInterval1;
            }
        }

        public bool TryGetPlane(out IPlane plane)
        {
            if (cachedPlane == null)
                cachedPlane = new Plane(GetExtensionLine(0).Origin, measurementDirection, extensionDirection);
            plane = cachedPlane;
            return true;
        }

        public virtual ILinearDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? preferredIndex)
        {
            CheckValid();
            return DimensionCreationHelper.CreateLinearDimensionDisplay(this, untrimmedGeometry, settings, position, preferredIndex);
        }
        /// <summary>
        /// The explicit interface members forward to the public virtual method, so a subclass
        /// override applies through every interface.
        /// </summary>
        IDimensionCurveDisplay IDimensionGeometryData.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex) { return CreateDisplay(untrimmedGeometry, settings, position, prefferedIndex); }
        IExtensionDisplay IHasExtensionGeometry.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex) { return CreateDisplay(untrimmedGeometry, settings, position, prefferedIndex); }

        /// <summary>
        /// Intervals are reused unchanged as parameter ranges on the transformed lines; an Empty
        /// interval stays Empty and is recomputed later. Null lines stay null.
        /// </summary>
        public virtual ILinearDimensionGeometry CreateTransformedCopy(Matrix trans)
        {
            Direction md = trans * measurementDirection;
            Direction ed = trans * extensionDirection;
            ILine e0 = extensionLine0 == null ? null : extensionLine0.CreateTransformedCopy(trans);
            ILine e1 = extensionLine1 == null ? null : extensionLine1.CreateTransformedCopy(trans);
            Interval i0 = extensionInterval0;
            Interval i1 = extensionInterval1;
            return new LinearDimensionGeometry(md, ed, e0, i0, e1, i1);
        }
        IDimensionGeometryData IDimensionGeometryData.CreateTransformedCopy(Matrix trans) { return CreateTransformedCopy(trans); }

        /// <summary>
        /// The checks run cheapest first: value, then parallel directions, where opposite
        /// directions also pass, then coincident lines. Both pairings of lines are tried, so the
        /// same span measured from the other end counts as Same.
        /// </summary>
        public static GeometryComparison CompareTwoLinearDimensionGeometries(ILinearDimensionGeometry one, ILinearDimensionGeometry two)
        {
            if (Accuracy.EqualDoubles(one.Value, two.Value) == false)
                return GeometryComparison.Different;
            if (two.MeasurementDirection.IsParallelTo(one.MeasurementDirection) == false)
                return GeometryComparison.Different;
            if (two.ExtensionDirection.IsParallelTo(one.ExtensionDirection) == false)
                return GeometryComparison.Different;
            {
                ILine line0From2 = two.GetExtensionLine(0);
                ILine line1From2 = two.GetExtensionLine(1);
                ILine line0From1 = one.GetExtensionLine(0);
                ILine line1From1 = one.GetExtensionLine(1);
                if (Line.Coincident(line0From2, line0From1) == true && Line.Coincident(line1From2, line1From1) == true)
                    return GeometryComparison.Same;
                if (Line.Coincident(line0From2, line1From1) == true && Line.Coincident(line1From2, line0From1) == true)
                    return GeometryComparison.Same;
            }
            return GeometryComparison.Different;
        }

        /// <summary>
        /// A geometry that is not linear gives NotEqual, which is a separate result from Different.
        /// </summary>
        public GeometryComparison CompareTo(IDimensionGeometryData otherGeom)
        {
            var otherLinear = otherGeom as ILinearDimensionGeometry;
            if (otherLinear == null)
                return GeometryComparison.NotEqual;
            return CompareTwoLinearDimensionGeometries(this, otherLinear);
        }

        /// <summary>
        /// Without view clipping this same instance is returned. If trimming fails, the result is
        /// InvalidDimensionData.Instance. Otherwise it is a new geometry with the trimmed lines and
        /// intervals and the original directions.
        /// </summary>
        public ILinearDimensionGeometry CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
        {
            if (DimensionCreationHelper.HasAnnotationViewClipping(view0, view1) == false)
                return this;
            if (DimensionCreationHelper.TrimPlanarLinearDimensionGeometry(view0, view1, this, trimFirstReference, trimSecondReference, out ILine[] extensionLines, out Interval[] extensionIntervals) == false)
                return InvalidDimensionData.Instance;
            return new LinearDimensionGeometry(measurementDirection, extensionDirection, extensionLines[0], extensionIntervals[0], extensionLines[1], extensionIntervals[1]);
        }
        IDimensionGeometryData IDimensionGeometryData.CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference) { return CreateTrimmedDimensionGeometry(view0, view1, trimFirstReference, trimSecondReference); }
    }
}
