/*
 * Describes a chamfer dimension's geometry: the chamfer edge segment, a measured segment, the
 * drawing plane and a measurement direction. The value is the measured segment's span projected
 * onto the measurement direction. The extension direction is the cross product of that direction
 * with the plane normal. The geometry is valid only when both segments and the plane are present:
 * extension queries throw InvalidDimension otherwise, while Value and SignedValue return 0.
 * Explicit interface members forward to the public ones, and the transform and trim methods return
 * new instances built from the four parts.
 */
using OblaLio.Annotations;
using Geometry = OblaLio.Geometry;

namespace OblaLio
{
    public class ChamferDimensionGeometry : IChamferDimensionGeometry
    {
        private readonly Geometry.LineSegment segment;
        private readonly Geometry.IPlane plane;
        private readonly Geometry.Direction measurementDirection;
        private readonly Geometry.LineSegment chamferSegment;

        public bool IsValid
        {
            get { return this.chamferSegment != null && this.segment != null && this.plane != null; }
        }

        public Geometry.LineSegment ChamferSegment
        {
            get
            {
                return this.chamferSegment;
            }
        }

        private void CheckValid()
        {
            if (!this.IsValid)
                throw AnnotationError.InvalidDimension;
        }

        public ChamferDimensionGeometry(Geometry.LineSegment chamferSegment, Geometry.LineSegment segment, Geometry.IPlane plane, Geometry.Direction measurementDirection)
        {
            this.chamferSegment = chamferSegment;
            this.segment = segment;
            this.plane = plane;
            this.measurementDirection = measurementDirection;
        }

        public Geometry.Direction MeasurementDirection
        {
            get
            {
                return this.measurementDirection;
            }
        }

        /// <summary>
        /// The cross product with the plane normal lies in the plane and is perpendicular to the
        /// measurement direction; e.g. measurement (1,0,0) with normal (0,0,1) gives (0,-1,0).
        /// </summary>
        public Geometry.Direction ExtensionDirection
        {
            get
            {
                return Geometry.Direction.Cross(this.measurementDirection, this.plane.DirZ);
            }
        }

        /// <summary>
        /// Unsigned span of the measured segment along MeasurementDirection; e.g. from (0,0,0) to
        /// (-4,2,0) measured along (1,0,0) gives 4, where SignedValue gives -4.
        /// </summary>
        public double Value
        {
            get
            {
                if (!this.IsValid)
                    return 0.0;
                return System.Math.Abs(Geometry.Vector.Dot(this.segment.EndPoint - this.segment.StartPoint, this.MeasurementDirection));
            }
        }

        public double SignedValue
        {
            get
            {
                if (!IsValid)
                    return 0.0;
                return Geometry.Vector.Dot(this.segment.EndPoint - this.segment.StartPoint, this.MeasurementDirection);
            }
        }

        /// <summary>
        /// Reports success on every call, handing out the stored plane as is.
        /// </summary>
        public bool TryGetPlane(out Geometry.IPlane plane)
        {
            plane = this.plane;
            return true;
        }

        /// <summary>
        /// Only index 0 has an extension line, the line carrying the chamfer segment; any other
        /// index returns null after the validity check.
        /// </summary>
        public Geometry.ILine GetExtensionLine(int index)
        {
            CheckValid();
            if (index != 0)
                return null;
            return this.chamferSegment.Line;
        }

        /// <summary>
        /// Returns the chamfer segment's interval whatever the index.
        /// </summary>
        public Geometry.Interval GetExtensionReferenceInterval(int index)
        {
            this.CheckValid();
            return this.chamferSegment.Interval;
        }

        /// <summary>
        /// Display creation is delegated to DimensionCreationHelper with this geometry, the
        /// untrimmed geometry, the settings and the position.
        /// </summary>
        public IChamferDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            return DimensionCreationHelper.CreateChamferDimensionDisplay(this, untrimmedGeometry, settings, position);
        }

        IDimensionCurveDisplay IDimensionGeometryData.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            return this.CreateDisplay(untrimmedGeometry, settings, position, prefferedIndex);
        }

        /// <summary>
        /// All four parts go through the same matrix, so the copy keeps the same relation between
        /// plane, segments and direction.
        /// </summary>
        public IChamferDimensionGeometry CreateTransformedCopy(Geometry.Matrix trans)
        {
            Geometry.IPlane transformedPlane = this.plane.CreateTransformedCopy(trans);
            Geometry.LineSegment lineSegment = this.segment.CreateTransformedCopy(trans);
            Geometry.LineSegment chamferSegment = this.chamferSegment.CreateTransformedCopy(trans);
            Geometry.Direction transformedMeasDir = trans * this.measurementDirection;
            return new ChamferDimensionGeometry(chamferSegment, lineSegment, transformedPlane, transformedMeasDir);
        }

        IDimensionGeometryData IDimensionGeometryData.CreateTransformedCopy(Geometry.Matrix trans)
        {
            return this.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// A geometry that is not a chamfer geometry is Unrelated. Chamfer geometries are compared
        /// only by Value through EqualDoubles, so two chamfers with equal measured spans report
        /// Equal.
        /// </summary>
        public Geometry.GeometryComparison CompareTo(IDimensionGeometryData otherGeom)
        {
            IChamferDimensionGeometry geometry = otherGeom as IChamferDimensionGeometry;
            if (geometry == null)
                return Geometry.GeometryComparison.Unrelated;
            if (!Geometry.Accuracy.EqualDoubles(geometry.Value, this.Value))
                return Geometry.GeometryComparison.Different;
            return Geometry.GeometryComparison.Equal;
        }

        /// <summary>
        /// Returns a fresh instance with the same four parts; the views and trim flags leave it
        /// unchanged.
        /// </summary>
        public IChamferDimensionGeometry CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
        {
            return new ChamferDimensionGeometry(this.chamferSegment, this.segment, this.plane, this.measurementDirection);
        }

        IDimensionGeometryData IDimensionGeometryData.CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
        {
            return (IDimensionGeometryData)this.CreateTrimmedDimensionGeometry(view0, view1, trimFirstReference, trimSecondReference);
        }

        Geometry.ILine IHasExtensionGeometry.GetExtensionLine(int index)
        {
            return GetExtensionLine(index);
        }

        Geometry.Interval IHasExtensionGeometry.GetExtensionReferenceInterval(int index)
        {
            return GetExtensionReferenceInterval(index);
        }

        IExtensionDisplay IHasExtensionGeometry.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            return this.CreateDisplay(untrimmedGeometry, settings, position, prefferedIndex);
        }
    }
}
