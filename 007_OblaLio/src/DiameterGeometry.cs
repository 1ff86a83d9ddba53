/*
 * Represents diameter and radius dimensions in three parts: geometry objects that hold the
 * dimensioned arc and an optional plane, display objects that pair such geometry with a
 * draw-through point and a dimension curve, and position objects that turn stored data into a text
 * location. A display builds its curve position through DiaRadDimension.MakePositionInstruction
 * from its geometry. A position later computes its location by testing the geometry's interfaces
 * in a fixed order. InvalidDiaRadDimensionData stands in for both geometry and display when there
 * is no valid data: it reports invalid and zero, returns itself from copy operations and throws
 * from the other members.
 */
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Xml.Serialization;
using System;

namespace OblaLio
{
	/// <summary>
	/// A single object serves as both geometry and display for invalid dimensions; the constructor
	/// is private, so it is reached only through Instance.
	/// </summary>
	public class InvalidDiaRadDimensionData : IDiaRadDimensionGeometry, IDimensionGeometryData, IHasCircleDimensionGeometry, IHasMeasurementCenter, IHasRadiusDimension, IHasRadius, IDiaRadDimensionDisplay, IDimensionDisplayData, IHasEndPoints, IDimensionCurveDisplay
	{
		private InvalidDiaRadDimensionData()
		{
		}

		public static InvalidDiaRadDimensionData Instance
		{
			get
			{
				return Singleton<InvalidDiaRadDimensionData>.Instance;
			}
		}

		public bool IsValid
		{
			get
			{
				return false;
			}
		}

		public double Value
		{
			get
			{
				return 0.0;
			}
		}

		/// <summary>
		/// Returns false but still hands out the XY plane, so a caller that ignores the result gets
		/// a usable plane instead of null.
		/// </summary>
		public bool TryGetPlane(out IPlane plane)
		{
			plane = Plane.PlaneXY;
			return false;
		}

		/// <summary>
		/// As display data, the invalid object is its own geometry, while the public Geometry
		/// property below throws.
		/// </summary>
		IDimensionGeometryData IDimensionDisplayData.Geometry
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// From here on, members throw through Error.NotImplementedException, except the transform
		/// and trim copies, which return this same shared object.
		/// </summary>
		public Point3D DrawThroughPoint
		{
			get
			{
				throw Error.NotImplementedException(this);
			}
		}

		public IDiaRadDimensionGeometry Geometry
		{
			get
			{
				throw Error.NotImplementedException(this);
			}
		}

		public ITrimmedCurve DimensionCurve
		{
			get
			{
				throw Error.NotImplementedException(this);
			}
		}

		IDimensionCurveDisplay IDimensionCurveDisplay.CreateTransformedCopy(Matrix transform)
		{
			return this;
		}

		public Arc Arc
		{
			get
			{
				throw Error.NotImplementedException(this);
			}
		}

		public Point3D CenterPoint
		{
			get
			{
				throw Error.NotImplementedException(this);
			}
		}

		public double Radius
		{
			get
			{
				throw Error.NotImplementedException(this);
			}
		}

		public IDimensionPosition CreateCurvePosition(Point3D? textPointOld, Point3D textPoint, int? preferredExtension)
		{
			throw Error.NotImplementedException(this);
		}

		public IDiaRadDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
		{
			throw Error.NotImplementedException(this);
		}

		IDimensionCurveDisplay IDimensionGeometryData.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
		{
			throw Error.NotImplementedException(this);
		}

		public Point3D MeasurementStartPoint
		{
			get
			{
				throw Error.NotImplementedException(this);
			}
		}

		public Point3D MeasurementEndPoint
		{
			get
			{
				throw Error.NotImplementedException(this);
			}
		}

		public Point3D GetEndPoint(int index)
		{
			throw Error.NotImplementedException(this);
		}

		public IDiaRadDimensionGeometry CreateTransformedCopy(Matrix trans)
		{
			return this;
		}

		IDimensionGeometryData IDimensionGeometryData.CreateTransformedCopy(Matrix trans)
		{
			return this;
		}

		/// <summary>
		/// Comparison throws as well, so callers must check IsValid before comparing invalid data.
		/// </summary>
		public GeometryComparison CompareTo(IDimensionGeometryData otherGeom)
		{
			throw Error.NotImplementedException(this);
		}

		IDimensionGeometryData IDimensionGeometryData.CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
		{
			return this;
		}
	}

	/// <summary>
	/// Base for diameter and radius geometry: subclasses supply Value, the transformed copy and the
	/// display, while this class holds the arc and plane and compares geometries.
	/// </summary>
	public abstract class DiaRadDimensionGeometry : IDiaRadDimensionGeometry, IDimensionGeometryData, IHasCircleDimensionGeometry, IHasMeasurementCenter, IHasRadiusDimension, IHasRadius
	{
		/// <summary>
		/// Null for geometry built through the protected constructor; IsValid reports exactly
		/// whether it is set.
		/// </summary>
		private Arc arc;
		/// <summary>
		/// May be null even when the arc is set; TryGetPlane and CompareTo treat a null plane as
		/// having none.
		/// </summary>
		private IPlane geomPlane;

        public abstract double Value { get; }

        protected DiaRadDimensionGeometry()
		{
			arc = null;
			geomPlane = null;
		}

		public DiaRadDimensionGeometry(Arc arc, IPlane plane)
		{
			this.arc = arc;
			geomPlane = plane;
		}

		public bool IsValid
		{
			get
			{
				return arc != null;
			}
		}

		public bool TryGetPlane(out IPlane plane)
		{
			plane = geomPlane;
			return geomPlane != null;
		}

		public Arc Arc
		{
			get
			{
				return arc;
			}
		}

		/// <summary>
		/// Reads the arc's axis origin with no IsValid guard, unlike Radius, so it requires a
		/// non-null arc.
		/// </summary>
		public Point3D CenterPoint
		{
			get
			{
				return arc.Axis.Origin;
			}
		}

		/// <summary>
		/// Returns 0 for invalid geometry instead of reading the null arc.
		/// </summary>
		public double Radius
		{
			get
			{
				if (!IsValid)
				{
					return 0.0;
				}
				return arc.Radius;
			}
		}

        public abstract IDiaRadDimensionGeometry CreateTransformedCopy(Matrix trans);

        public abstract IDiaRadDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex);

        /// <summary>
        /// The explicit interface members forward to the abstract ones, so a subclass implements
        /// each operation once, with the narrower return type.
        /// </summary>
        IDimensionCurveDisplay IDimensionGeometryData.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            return this.CreateDisplay(untrimmedGeometry, settings, position, prefferedIndex);
        }

        IDimensionGeometryData IDimensionGeometryData.CreateTransformedCopy(Matrix trans)
        {
            return this.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// Checks in order and stops at the first mismatch: the kind of geometry, Value within
        /// Accuracy tolerance, exact center equality through the != operator, the other side having
        /// a plane, and identical planes; only then does the circle comparison decide the result.
        /// </summary>
        public GeometryComparison CompareTo(IDimensionGeometryData otherGeom)
        {
            IDiaRadDimensionGeometry diaRadDimensionGeometry = otherGeom as IDiaRadDimensionGeometry;
            if (diaRadDimensionGeometry == null)
            {
                return GeometryComparison.Unrelated;
            }
            if (!Accuracy.EqualDoubles(this.Value, diaRadDimensionGeometry.Value))
            {
                return GeometryComparison.Different;
            }
            if (this.CenterPoint != diaRadDimensionGeometry.CenterPoint)
            {
                return GeometryComparison.Different;
            }
            IPlane geomPlane;
            if (!diaRadDimensionGeometry.TryGetPlane(out geomPlane))
            {
                return GeometryComparison.Different;
            }
            // Geometry without a plane of its own is Different from geometry that has one.
            if (this.geomPlane == null || this.geomPlane.CompareTo(geomPlane) != GeometryComparison.Identical)
            {
                return GeometryComparison.Different;
            }
            return this.Arc.Circle.CompareTo(diaRadDimensionGeometry.Arc.Circle);
        }

        /// <summary>
        /// Trimming by views has no effect on this geometry; the same object is returned.
        /// </summary>
        IDimensionGeometryData IDimensionGeometryData.CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
        {
            return this;
        }
    }

    /// <summary>
    /// Base for displays: holds the geometry and a draw-through point, and reads the measurement
    /// and end points from the dimension curve that subclasses provide.
    /// </summary>
    public abstract class DiaRadDimensionDisplay : IDiaRadDimensionDisplay, IDimensionDisplayData, IHasEndPoints, IDimensionCurveDisplay
    {
        protected IDiaRadDimensionGeometry geometry;
        protected Point3D drawThroughPoint;

        /// <summary>
        /// Starts null; only subclasses read and set it, through DimLine.
        /// </summary>
        private ITrimmedCurve dimLine;

        public DiaRadDimensionDisplay(IDiaRadDimensionGeometry geometry, Point3D drawThroughPoint)
        {
            this.geometry = geometry;
            this.drawThroughPoint = drawThroughPoint;
            this.dimLine = null;
        }

        protected ITrimmedCurve DimLine
        {
            get
            {
                return this.dimLine;
            }
            set
            {
                this.dimLine = value;
            }
        }

        /// <summary>
        /// Throws AnnotationError.InvalidDimension when no geometry was given; checking IsValid
        /// first avoids that.
        /// </summary>
        public IDiaRadDimensionGeometry Geometry
        {
            get
            {
                if (this.geometry == null)
                {
                    throw AnnotationError.InvalidDimension;
                }
                return this.geometry;
            }
        }

        public bool IsValid
        {
            get
            {
                return this.geometry != null && this.geometry.IsValid;
            }
        }

        IDimensionGeometryData IDimensionDisplayData.Geometry
        {
            get
            {
                return this.Geometry;
            }
        }

        /// <summary>
        /// Projects the stored point onto the full circle of the arc and takes the point at that
        /// parameter. When that parameter lies outside the arc's interval but the parameter half a
        /// turn away, after AngleHelper.ClampMin, lies inside it, the opposite point is returned,
        /// so the result falls on the arc whenever either side does. Otherwise the circle point is
        /// returned, even if it is off the arc.
        /// </summary>
        public Point3D DrawThroughPoint
        {   
            get
            {
                Point3D result;
                double param = this.Geometry.Arc.Circle.ProjectPoint(this.drawThroughPoint).Param;
                double oppositeParam = AngleHelper.ClampMin(param + Math.PI, 0.0);
                Point3D point = this.Geometry.Arc.Evaluate(param).Point;
                if (!this.Geometry.Arc.Interval.Contains(param))
                {
                    if (this.Geometry.Arc.Interval.Contains(oppositeParam))
                    {
                        result = this.Geometry.Arc.Evaluate(oppositeParam).Point;
                        return result;
                    }
                }
                result = point;
                return result;
            }
        }

        /// <summary>
        /// Ignores the previous text point and the preferred extension; the position depends only
        /// on the geometry and the new text point.
        /// </summary>
        public IDimensionPosition CreateCurvePosition(Point3D? textPointOld, Point3D textPoint, int? preferredExtension)
        {
            return DiaRadDimension.MakePositionInstruction(this.Geometry, textPoint);
        }

        public Point3D MeasurementStartPoint
        {
            get
            {
                return this.DimensionCurve.StartPoint;
            }
        }

        public Point3D MeasurementEndPoint
        {
            get
            {
                return this.DimensionCurve.EndPoint;
            }
        }

        /// <summary>
        /// Index 1 gives the end point; any other index, including 0, negative values and values
        /// above 1, gives the start point.
        /// </summary>
        public Point3D GetEndPoint(int index)
        {
            switch (index)
            {
                case 1:
                    return this.MeasurementEndPoint;
                default:
                    return this.MeasurementStartPoint;
            }
        }

        public abstract ITrimmedCurve DimensionCurve { get; }

        public abstract IDimensionCurveDisplay CreateTransformedCopy(Matrix transform);
    }

    /// <summary>
    /// Base for serializable positions: routes the general CalculateLocation to a typed overload
    /// that subclasses can override, and compares by type and unknown XML data.
    /// </summary>
    [Serializable]
    public abstract class DimensionPositionBase : ExtensibleData, IDimensionPosition, IEquatable<IDimensionPosition>, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        public DimensionPositionBase()
        {
        }

        protected DimensionPositionBase(IHasXmlUnknownData other) : base(other)
        {
        }

        public abstract IDimensionPosition CreateTransformedCopy(Matrix matrix);

        /// <summary>
        /// The order of the tests matters for geometry that implements several interfaces: arc
        /// length wins over extension geometry, which wins over circle geometry. Geometry that
        /// matches none of them yields the origin.
        /// </summary>
        public Point3D CalculateLocation(IDimensionGeometryData geometry, IDetailSettings settings, int? preferredIndex)
        {
            IArcLengthDimensionGeometry arcLengthDimensionGeometry = geometry as IArcLengthDimensionGeometry;
            if (arcLengthDimensionGeometry != null)
            {
                return this.CalculateLocation(arcLengthDimensionGeometry, settings, preferredIndex);
            }
            IHasExtensionGeometry hasExtensionGeometry = geometry as IHasExtensionGeometry;
            if (hasExtensionGeometry != null)
            {
                return this.CalculateLocation(hasExtensionGeometry, settings, preferredIndex);
            }
            IHasCircleDimensionGeometry hasCircleDimensionGeometry = geometry as IHasCircleDimensionGeometry;
            if (hasCircleDimensionGeometry != null)
            {
                return this.CalculateLocation(hasCircleDimensionGeometry, settings, preferredIndex);
            }
            return Point3D.Origin;
        }

        public virtual Point3D CalculateLocation(IHasExtensionGeometry geometry, IDetailSettings settings, int? preferredIndex)
        {
            return DimensionPositionHelper.CalculateDefaultExtensionPoint(geometry, settings);
        }

        public virtual Point3D CalculateLocation(IArcLengthDimensionGeometry geometry, IDetailSettings settings, int? preferredIndex)
        {
            return DimensionPositionHelper.CalculateDefaultExtensionPoint(geometry, settings);
        }

        public virtual Point3D CalculateLocation(IHasCircleDimensionGeometry geometry, IDetailSettings settings, int? preferredIndex)
        {
            return DimensionPositionHelper.CalculateDefaultRadialPoint(geometry, settings);
        }

        /// <summary>
        /// Equal when it is the same reference, or when the runtime types match and the unknown XML
        /// data is the same; subclasses add their own fields on top of this.
        /// </summary>
        public virtual bool Equals(IDimensionPosition other)
        {
            if (this == other)
            {
                return true;
            }
            if (other == null || this.GetType() != other.GetType())
            {
                return false;
            }
            return base.SameXmlUnknownData(other);
        }
    }

    /// <summary>
    /// Positions the dimension on the circle of the dimensioned object.
    /// Stores an angle around the circle center.
    /// </summary>
    [Serializable]
    public class AngleDimensionPosition : DimensionPositionBase, IDimensionPosition, IEquatable<IDimensionPosition>, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Angle around the plane's Z direction, measured from its X direction.
        /// </summary>
        private double angle;

        public AngleDimensionPosition(double angle)
        {
            this.angle = angle;
        }

        /// <summary>
        /// Computes the angle from the given point through DimensionPositionHelper.
        /// </summary>
        public AngleDimensionPosition(IHasCircleDimensionGeometry circleGeometry, Point3D pt)
        {
            this.angle = DimensionPositionHelper.CalculateAngleFromCircleGeometry(circleGeometry, pt);
        }
        /// <summary>
        /// The copy keeps the angle as it is; the matrix is not applied.
        /// </summary>
        public override IDimensionPosition CreateTransformedCopy(Matrix matrix)
        {
            return new AngleDimensionPosition(this.angle);
        }
        /// <summary>
        /// Rotates the plane's X direction about its Z direction by the stored angle and steps out
        /// from the center by the radius, so the location lies on the circle. The geometry must
        /// have a plane, because DirZ is read from whatever TryGetPlane returned. With angle 0 the
        /// result is the center plus the radius times DirX.
        /// </summary>
        public override Point3D CalculateLocation(IHasCircleDimensionGeometry geometry, IDetailSettings settings, int? preferredIndex)
        {
            IPlane plane = null;
            geometry.TryGetPlane(out plane);
            Vector textDir;
            Direction dirZ = plane.DirZ;
            textDir = dirZ.RotateVector(plane.DirX.UnitVector, this.angle);
            return geometry.CenterPoint + geometry.Radius * textDir.Direction;
        }
        private AngleDimensionPosition()
        {
        }
        public override string ToString()
        {
            return this.angle.ToString();
        }
        /// <summary>
        /// Angles must be exactly equal; no tolerance is applied.
        /// </summary>
        public override bool Equals(IDimensionPosition other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            AngleDimensionPosition angleDimensionPosition = other as AngleDimensionPosition;
            if (angleDimensionPosition == null)
            {
                return false;
            }
            return angleDimensionPosition.angle == this.angle;
        }
    }

    /// <summary>
    /// A dimension position fixed at a specific location.
    /// If the dimension plane is known, the actual location
    /// of the dimension will be the projection of the specified
    /// location onto the dimension plane.
    /// </summary>
    [Serializable]
    public sealed class FixedDimensionPosition : ExtensibleData, IDimensionPosition, IEquatable<IDimensionPosition>, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        /// <summary>
        /// Stored as given; projection onto a plane happens only when the location is calculated,
        /// so the stored point itself never changes.
        /// </summary>
        private Point3D location;

        public FixedDimensionPosition(Point3D location) : this()
        {
            this.location = location;
        }

        private FixedDimensionPosition()
        {
        }

        /// <summary>
        /// The copy keeps the same location; the matrix is not applied.
        /// </summary>
        public IDimensionPosition CreateTransformedCopy(Matrix matrix)
        {
            return new FixedDimensionPosition(this.location);
        }

        /// <summary>
        /// With no geometry, or when the geometry has no plane, the stored point is returned;
        /// otherwise its projection onto the plane is returned.
        /// </summary>
        public Point3D CalculateLocation(IDimensionGeometryData geometry, IDetailSettings settings, int? preferredIndex)
        {
            if (geometry == null)
            {
                return this.location;
            }
            IPlane plane;
            if (geometry.TryGetPlane(out plane))
            {
                return plane.ProjectPoint(this.location).Point;
            }
            return this.location;
        }

        /// <summary>
        /// Each typed overload forwards to the general one, so every geometry kind gets the same
        /// plane projection.
        /// </summary>
        Point3D IDimensionPosition.CalculateLocation(IHasExtensionGeometry geometry, IDetailSettings settings, int? preferredIndex)
        {
            return this.CalculateLocation(geometry, settings, preferredIndex);
        }

        Point3D IDimensionPosition.CalculateLocation(IHasCircleDimensionGeometry geometry, IDetailSettings settings, int? preferredIndex)
        {
            return this.CalculateLocation(geometry, settings, preferredIndex);
        }

        Point3D IDimensionPosition.CalculateLocation(IArcLengthDimensionGeometry geometry, IDetailSettings settings, int? preferredIndex)
        {
            return this.CalculateLocation(geometry, settings, preferredIndex);
        }

        public override string ToString()
        {
            return this.location.ToString();
        }

        /// <summary>
        /// Equal only to another fixed position at the same location; unlike DimensionPositionBase,
        /// unknown XML data is not compared.
        /// </summary>
        public bool Equals(IDimensionPosition other)
        {
            FixedDimensionPosition fixedDimensionPosition = other as FixedDimensionPosition;
            return fixedDimensionPosition != null && fixedDimensionPosition.location == this.location;
        }

    }

    /// <summary>
    /// Position with no data of its own; its locations come entirely from the base class defaults.
    /// </summary>
    [Serializable]
    public sealed class DefaultDimensionPosition : DimensionPositionBase, IDimensionPosition, IEquatable<IDimensionPosition>, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private DefaultDimensionPosition()
        {
        }

        public static IDimensionPosition Instance
        {
            get
            {
                return Singleton<DefaultDimensionPosition>.Instance;
            }
        }

        /// <summary>
        /// Returns a new object instead of Instance, which is why equality tests the type and not
        /// the reference.
        /// </summary>
        public override IDimensionPosition CreateTransformedCopy(Matrix matrix)
        {
            return new DefaultDimensionPosition();
        }

        public override bool Equals(IDimensionPosition other)
        {
            return base.Equals(other) && other is DefaultDimensionPosition;
        }
    }

    /// <summary>
    /// A stub dimension position to store unknown xml data.
    /// </summary>
    [Serializable]
    internal sealed class StubDimensionPosition : DimensionPositionBase, IDimensionPosition, IEquatable<IDimensionPosition>, IHasXmlUnknownData, IXmlUnknownDataEventProvider
    {
        private StubDimensionPosition()
        {
        }

        private StubDimensionPosition(IHasXmlUnknownData other) : base(other)
        {
        }

        /// <summary>
        /// Passes on the unknown XML data, so a transformed stub keeps what it stored.
        /// </summary>
        public override IDimensionPosition CreateTransformedCopy(Matrix matrix)
        {
            return new StubDimensionPosition(this);
        }

        /// <summary>
        /// A stub holds only the unknown XML data kept by the base class, so equality rests on that
        /// data and the type.
        /// </summary>
        public override bool Equals(IDimensionPosition other)
        {
            return base.Equals(other) && other is StubDimensionPosition;
        }
    }
}
