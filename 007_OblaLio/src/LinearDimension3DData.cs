/*
 * Holds a linear dimension measured between two 3D points along a measurement direction, with
 * extension lines along a second direction, and acts as its own geometry and display object. The
 * points, directions and offset are fixed at construction, while the extension lines, reference
 * intervals, dimension curve and plane are built on first request and cached in mutable fields.
 * Most accessors call CheckValid first, so an instance with a zero direction throws, while Value
 * and SignedValue return 0 instead. Transforming builds a new instance, and trimming returns this
 * one, a new one with trimmed extension lines, or an invalid placeholder.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio
{
	public class LinearDimension3DData : ILinearDimensionGeometry, ILinearDimensionDisplay
	{
		private readonly Point3D startPoint;
		private readonly Point3D endPoint;
		/// <summary>
		/// Offset along the extension direction from the start point to the line on which the
		/// dimension is drawn.
		/// </summary>
		private readonly double extDistance;

		private readonly Direction dimensionDirection;
		private readonly Direction extensionDirection;

		/// <summary>
		/// Null means the line has not been built yet; GetExtensionLine creates and caches it.
		/// </summary>
		private ILine extensionLine0;
		private ILine extensionLine1;
		/// <summary>
		/// Interval.Empty marks an interval not yet computed; GetExtensionReferenceInterval fills
		/// it in.
		/// </summary>
		private Interval extensionInterval0;
		private Interval extensionInterval1;

		private ITrimmedCurve dimensionCurve;

		private IPlane plane;

		/// <summary>
		/// Both directions must be non-zero; every accessor that calls CheckValid depends on this
		/// test.
		/// </summary>
		public bool IsValid => !this.dimensionDirection.IsZero && !this.extensionDirection.IsZero;

		private void CheckValid()
		{
			if (!IsValid)
				throw AnnotationError.InvalidDimension;
		}

		/// <summary>
		/// Jog locations are ignored, so the same object serves as the display.
		/// </summary>
		public ILinearDimensionDisplay GetJogWiseDisplay(IDetailSettings settings, ICollection<Point3D> jogLocations)
		{
			return this;
		}

		/// <summary>
		/// Always reports no collision, with the out values set to the origin and 0.
		/// </summary>
		public bool IsDimensionCurveCollidingWithJogs(Point3D drawThroughPoint, double extend, ICollection<Point3D> jogLocations, out double newDistance, out Point3D triggerPt)
		{
			triggerPt = Point3D.Origin;
			newDistance = 0;
			return false;
		}

		/// <summary>
		/// A linear dimension that is invalid and does not display.
		/// </summary>
		public static readonly LinearDimension3DData Invalid = new LinearDimension3DData();

		/// <summary>
		/// Sets no fields; within this class it is used only to build Invalid.
		/// </summary>
		private LinearDimension3DData()
		{
		}

		/// <summary>
		/// Chains to the five-argument constructor, which resets the caches, and then overwrites
		/// them with the supplied values; passing null or Interval.Empty leaves that item to be
		/// computed lazily.
		/// </summary>
		public LinearDimension3DData(
			Point3D startPoint,
			Point3D endPoint,
			Direction dimensionDirection,
			Direction extensionDirection,
			double extDistance,
			ILine extensionLine0,
			Interval extensionInterval0,
			ILine extensionLine1,
			Interval extensionInterval1)
			: this(startPoint, endPoint, dimensionDirection, extensionDirection, extDistance)
		{
			this.extensionLine0 = extensionLine0;
			this.extensionInterval0 = extensionInterval0;

			this.extensionLine1 = extensionLine1;
			this.extensionInterval1 = extensionInterval1;
		}

		public LinearDimension3DData(
			Point3D startPoint,
			Point3D endPoint,
			Direction dimensionDirection,
			Direction extensionDirection,
			double extDistance)
		{
			this.startPoint = startPoint;
			this.endPoint = endPoint;

			this.dimensionDirection = dimensionDirection;
			this.extensionDirection = extensionDirection;

			this.extDistance = extDistance;

			// Clearing every cache makes the lazy getters compute their values from the points and
			// directions on first use.
			this.dimensionCurve = null;
			this.extensionLine0 = null;
			this.extensionLine1 = null;
			this.extensionInterval0 = Interval.Empty;
			this.extensionInterval1 = Interval.Empty;

			this.plane = null;
		}

		#region IDimensionCurveDisplay Members

		IDimensionCurveDisplay IDimensionCurveDisplay.CreateTransformedCopy(Matrix transform)
		{
			// The cast holds because CreateTransformedCopy always returns a LinearDimension3DData,
			// which implements this interface.
			return (IDimensionCurveDisplay)this.CreateTransformedCopy(transform);
		}

		public Point3D MeasurementStartPoint
		{
			get
			{
				CheckValid();
				return this.startPoint;
			}
		}

		public Point3D MeasurementEndPoint
		{
			get
			{
				CheckValid();
				return this.endPoint;
			}
		}

		public Point3D GetJogUpdatedStartPoint(Vector[] startExtensionLineJogArray)
		{
			// The jog array is ignored; the measured start point is returned unchanged.
			return MeasurementStartPoint;
		}

		public Point3D GetJogUpdatedEndPoint(Vector[] endExtensionLineJogArray)
		{
			return MeasurementEndPoint;
		}

		public Direction MeasurementDirection
		{
			get
			{
				CheckValid();
				return this.dimensionDirection;
			}
		}

		public Direction StartExtensionDirection
		{
			// Start and end share one extension direction, so both extension lines are parallel.
			get { return this.ExtensionDirection; }
		}

		public Direction EndExtensionDirection
		{
			get { return this.ExtensionDirection; }
		}

		public Direction ExtensionDirection
		{
			get
			{
				CheckValid();
				return this.extensionDirection;
			}
		}

		/// <summary>
		/// The distance along the extension direction from the startPoint to
		/// drawing first extension line
		/// </summary>
		public double ExtensionDistance
		{
			get
			{
				CheckValid();
				return this.extDistance;
			}
		}

		/// <summary>
		/// A point on the drawing plane where first extension line is drawn.
		/// </summary>
		public Point3D DrawThroughPoint
		{
			get
			{
				CheckValid();
				// For example, start (0,0,0), offset 5 and extension direction +Y give (0,5,0).
				return this.startPoint + this.extDistance * this.extensionDirection;
			}
		}

		/// <summary>
		/// The measurement value of this distance
		/// </summary>
		public double Value
		{
			get
			{
				// Checks IsValid rather than throwing, so an invalid dimension measures 0.
				if (IsValid)
				{
					var directedVector = MeasurementEndPoint - MeasurementStartPoint;
					// The dot product keeps only the component along the measurement direction:
					// start (0,0,0), end (3,4,0) and direction +X give 3.
					var value = Vector.Dot(directedVector, MeasurementDirection);
					return Math.Abs(value);
				}
				else
					return 0;
			}
		}

		/// <summary>
		/// The signed measurement value of this distance
		/// </summary>
		public double SignedValue
		{
			get
			{
				if (IsValid)
				{
					var directedVector = MeasurementEndPoint - MeasurementStartPoint;
					// The sign follows the measurement direction; the example under Value with
					// direction −X gives −3 here and 3 for Value.
					var value = Vector.Dot(directedVector, MeasurementDirection);
					return value;
				}
				else
					return 0;
			}
		}

		public ITrimmedCurve DimensionCurve
		{
			get
			{
				// Built once per instance; DrawThroughPoint and MeasurementDirection call
				// CheckValid, so an invalid dimension throws here.
				if (this.dimensionCurve == null)
				{
					ILine middle = new Line(
						this.DrawThroughPoint,
						this.MeasurementDirection);

					// The curve starts at parameter 0, the draw-through point, and ends at the end
					// point's projection onto the line, which can be negative when the end point
					// lies behind the measurement direction.
					var interval = new Interval(
						0,
						middle.ProjectPoint(MeasurementEndPoint).Param);

					this.dimensionCurve = new TrimmedCurve(middle, interval);
				}
				return this.dimensionCurve;
			}
		}

		public ILine GetExtensionLine(int index)
		{
			CheckValid();
			// Index 1 gives the line through the end point; 0 and any other value give the line
			// through the start point.
			switch (index)
			{
				case 1:
					if (this.extensionLine1 == null)
						this.extensionLine1 = new Line(this.MeasurementEndPoint, this.extensionDirection);
					return this.extensionLine1;
				case 0:
				default:
					if (this.extensionLine0 == null)
						this.extensionLine0 = new Line(this.MeasurementStartPoint, this.extensionDirection);
					return this.extensionLine0;
			}
		}

		public Interval GetExtensionReferenceInterval(int index)
		{
			CheckValid();
			switch (index)
			{
				case 0:
				default:
					// The interval is degenerate, at the parameter of the measured point projected
					// onto its own extension line; a supplied Interval.Empty is also recomputed
					// here.
					if (this.extensionInterval0 == Interval.Empty)
					{
						var param = GetExtensionLine(index).ProjectPoint(this.GetEndPoint(index)).Param;
						this.extensionInterval0 = new Interval(param, param);
					}
					return this.extensionInterval0;
				case 1:
					if (this.extensionInterval1 == Interval.Empty)
					{
						var param = GetExtensionLine(index).ProjectPoint(this.GetEndPoint(index)).Param;
						this.extensionInterval1 = new Interval(param, param);
					}
					return this.extensionInterval1;
			}
		}

		public bool TryGetPlane(out IPlane plane)
		{
			CheckValid();
			// The plane passes through the start point and is spanned by the measurement and
			// extension directions; a plane always exists, so the method always returns true.
			if (this.plane == null)
				this.plane = new Plane(this.MeasurementStartPoint, this.MeasurementDirection, this.ExtensionDirection);
			plane = this.plane;
			return true;
		}

		#endregion IDimensionCurveDisplay Members

		#region IDimensionDisplayData Members

		public ILinearDimensionGeometry Geometry
		{
			// All three Geometry views return this same object.
			get { return this; }
		}

		IDimensionGeometryData IDimensionDisplayData.Geometry
		{
			get { return this; }
		}

		IHasExtensionGeometry IExtensionDisplay.Geometry
		{
			get { return this; }
		}

		#endregion IDimensionDisplayData Members

		#region IExtensionDisplay Members

		public Point3D GetEndPoint(int index)
		{
			// Any index other than 0 falls through to the end point.
			switch (index)
			{
				case 0:
					return this.MeasurementStartPoint;
				case 1:
					return this.MeasurementEndPoint;
			}
			return this.MeasurementEndPoint;
		}

		public IDimensionPosition CreateCurvePosition(Point3D? oldTextPoint, Point3D textPoint, int? preferredExtension)
		{
			// The old text point and preferred extension are ignored; the position stays fixed at
			// textPoint.
			return new FixedDimensionPosition(textPoint);
		}

		/// <summary>
		/// The distance along the extension direction from the first start point to
		/// dimension line. Potentially useful for testing extension line length
		/// </summary>
		public double StartPointToCurveDistance
		{
			get
			{
				// Unlike ExtensionDistance, this does not call CheckValid.
				return this.extDistance;
			}
		}

		/// <summary>
		/// The distance along the extension direction from the second start point to
		/// dimension line. Potentially useful for testing extension line length
		/// </summary>
		public double EndPointToCurveDistance
		{
			get
			{
				// Projects the offset from the end point to the draw-through point onto the
				// extension direction; with end (3,4,0), draw-through point (0,5,0) and direction
				// +Y the result is 1.
				return Vector.Dot(Geometry.ExtensionDirection, DrawThroughPoint - MeasurementEndPoint);
			}
		}

		public ILinearDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
		{
			// The explicit interface overloads below forward here, so all display creation runs
			// through DimensionCreationHelper.
			return DimensionCreationHelper.CreateLinearDimensionDisplay(this, untrimmedGeometry, settings, position, prefferedIndex);
		}

		IDimensionCurveDisplay IDimensionGeometryData.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
		{
			return CreateDisplay(untrimmedGeometry, settings, position, prefferedIndex);
		}

		IExtensionDisplay IHasExtensionGeometry.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
		{
			return CreateDisplay(untrimmedGeometry, settings, position, prefferedIndex);
		}

		#endregion IExtensionDisplay Members

		#region ILineExtensionDisplay Members

		public ILinearDimensionGeometry CreateTransformedCopy(Matrix trans)
		{
			// Points, directions and the offset all pass through the matrix, and existing
			// extension lines are transformed too. The intervals are carried over unchanged, and
			// the cached curve and plane are left to be rebuilt by the new instance.
			var transformedStartPoint = trans * this.startPoint;
			var transformedEndPoint = trans * this.endPoint;
			var transformedDimensionDiration = trans * this.dimensionDirection;
			var transformedExtensionDiration = trans * this.extensionDirection;
			var transformedExtDistance = trans * extDistance;
			var transformedExtensionLine0 = extensionLine0 == null ? null : extensionLine0.CreateTransformedCopy(trans);
			var transformedExtensionInterval0 = extensionInterval0;
			var transformedExtensionLine1 = extensionLine1 == null ? null : extensionLine1.CreateTransformedCopy(trans);
			var transformedExtensionInterval1 = extensionInterval1;

			var transformedLinearDim = new LinearDimension3DData(
				transformedStartPoint,
				transformedEndPoint,
				transformedDimensionDiration,
				transformedExtensionDiration,
				transformedExtDistance,
				transformedExtensionLine0,
				transformedExtensionInterval0,
				transformedExtensionLine1,
				transformedExtensionInterval1
			);
			return transformedLinearDim;
		}

		IDimensionGeometryData IDimensionGeometryData.CreateTransformedCopy(Matrix trans)
		{
			return CreateTransformedCopy(trans);
		}

		public GeometryComparison CompareTo(IDimensionGeometryData otherGeom)
		{
			// Geometry that is not linear cannot be compared and yields Incompatible.
			ILinearDimensionGeometry otherLinDimGeom = otherGeom as ILinearDimensionGeometry;
			if (otherLinDimGeom == null)
				return GeometryComparison.Incompatible;

			return LinearDimensionGeometry.CompareTwoLinearDimensionGeometries(this, otherLinDimGeom);
		}

		public ILinearDimensionGeometry CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
		{
			// Note the following:
			// we're just trimming the input geometry for the first and second reference annotations. Should
			// a dimension comparing vertexes of more than two surfaces be created we would need to take the
			// following two surfaces and compare their intersections.

			var thereIsClippingToApply = DimensionCreationHelper.HasAnnotationViewClipping(view0, view1);
			// With no clipping in either view the geometry is returned as is, without copying.
			if (!thereIsClippingToApply)
				return this;

			ILine[] extensions;
			Interval[] intervals;
			// A failed trim yields the shared InvalidDimensionData instance, not this class's
			// Invalid.
			if (!DimensionCreationHelper.TrimPlanarLinearDimensionGeometry(view0, view1, this,
				trimFirstReference, trimSecondReference, out extensions, out intervals))
				return InvalidDimensionData.Instance;

			// The measured points, directions and offset stay the same; only the extension lines
			// and intervals at indexes 0 and 1 are replaced by the trimmed ones.
			var ret = new LinearDimension3DData(
				this.startPoint,
				this.endPoint,
				this.dimensionDirection,
				this.extensionDirection,
				this.extDistance,
				extensions[0],
				intervals[0],
				extensions[1],
				intervals[1]);

			return ret;
		}

		IDimensionGeometryData IDimensionGeometryData.CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
		{
			return CreateTrimmedDimensionGeometry(view0, view1, trimFirstReference, trimSecondReference);
		}

		#endregion ILineExtensionDisplay Members
	}
}
