using System;

namespace OblaLio.Geometry
{
	/// <summary>
	/// Represents a two-dimensional surface of conical proportions. The shape of the cone is defined by 
	/// its half angle and the point where the cone "begins" to taper. The radius of the cone is defined
	/// at the origin, as well as going the opposite direction from the surface normal. Based on the sign of the 
	/// radius and the half angle, the cone will taper in different ways. If the radius is positive, the cone will 
	/// taper down from the origin in the direction of maximum curvature. If the radius is negative, the cone will
	/// taper in the opposite direction. If the half angle is positive, the cone will taper until it comes
	/// to a point. If the half angle is negative, the cone will taper outward from the origin.
	/// (Note that similar surfaces with a negative radius are also possible in the opposite direction; this
	/// surface simply provides a convenience and consistent direction for these surfaces.)
	/// </summary>
	[Serializable]
	public sealed class Cone : FrameSurfaceBase, ICone
	{
		public const int StandardPriority = 3;

		private readonly double radius;
		private readonly double halfAngle;

		private Cone() { }
		/// <summary>The base constructor for a <see cref="Cone"/>.</summary>
		/// <param name="origin">The origin of the surface (and local coordinate system).</param>
		/// <param name="dirX">The direction in which the <see cref="Radius"/> is defined; see remarks for 
		/// information on the tapering of the cone.</param>
		/// <param name="dirY">The <see cref="Direction"/> of the cone surface normal.
		/// Must be orthogonal to the <paramref name="dirX"/>.</param>
		/// <param name="radius">The radius of the cone. See remarks for information on the tapering of the
		/// cone.</param>
		/// <param name="halfAngle">The half angle of the cone.</param>
		/// <remarks>
		/// <para>The argument naming convention reflects the original implementation.
		/// Despite the argument names, the surface direction is defined by cross product of
		/// <paramref name="dirX"/> and <paramref name="dirY"/>.</para>
		/// </remarks>
		public Cone(Point3D origin, Direction dirX, Direction dirY, double radius, double halfAngle) : base(origin, dirX, dirY)
		{
			this.radius = radius;
			this.halfAngle = halfAngle;
		}

		/// <summary>Creates an instance with the specified origin, an orthogonal <see cref="Frame"/>, radius,
		/// and half angle.</summary>
		/// <param name="origin">The origin of the surface.</param>
		/// <param name="dirZ">
		/// The vector, defined positively from this surface <see cref="Direction"/>.</param>
		/// <param name="radius">The radius of the cone.</param>
		/// <param name="halfAngle">The taper angle, between [-PI/2..PI/2).</param>
		public Cone(Point3D origin, Direction dirZ, double radius, double halfAngle) : base(origin, dirZ)
		{
			this.radius = radius;
			this.halfAngle = halfAngle;
		}

        /// <summary>
        ///   <para>Creates a copy of the specified <see cref="ICone" />.</para>
        /// </summary>
        /// <param name="other">
        ///   <para>The cone to copy.</para>
        /// </param>
        public Cone(ICone other) : base(other)
        {
            this.radius = other.Radius;
            this.halfAngle = other.HalfAngle;
        }

		public ICone Clone()
		{
			return new Cone(this);
		}

		/// <summary>
		/// Transforms a copy of this <see cref="ICone"/> by its argument.
		/// </summary>
		/// <param name="trans">The <see cref="Matrix"/> by which the copy should be transformed.</param>
		/// <returns>
		/// Returns a new, transformed <see cref="ICone"/>.
		/// </returns>
		public ICone CreateTransformedCopy(Matrix trans)
		{
			// Returns this same instance for the identity matrix rather than a copy; this is safe
			// only because a Cone cannot be changed.
			if (trans == Matrix.Identity)
				return this;
			Direction dirX = trans * DirX;
			// dirY is rebuilt from the transformed axis and dirX, so Z x X gives Y and the new
			// frame matches the old orientation after the transform.
			Direction dirY = Direction.Cross(trans * DirZ, dirX);
			return new Cone(
							trans * Origin,
							dirX,
							dirY,
							trans * radius,
							halfAngle
					   );
		}

		public ISurface SurfaceCreateTransformedCopy(Matrix trans)
		{
			return CreateTransformedCopy(trans);
		}
		
		/// <inheritdoc cref="ISurface.Mirror(IPlane)" />
		public ICone Mirror(IPlane plane)
		{
			// DirY is negated after mirroring because a reflection reverses handedness. Negating
			// it keeps DirX x DirY pointing along the mirrored axis.
			return new Cone(Origin.Mirror(plane), DirX.Mirror(plane), -DirY.Mirror(plane), Radius, HalfAngle);
		}
		
		/// <inheritdoc cref="ISurface.CreateOffsetSurface(double)" />
		public ICone CreateOffsetSurface(double offset)
		{
			// An offset along the normal changes the radius measured at the origin by offset /
			// cos(halfAngle). For example, halfAngle 0 with offset 2 gives radius + 2.
			double r = Radius + offset / Math.Cos(HalfAngle);
			if (r >= 0.0)
			{
				return new Cone(Origin, DirX, DirY, r, HalfAngle);
			}

			// When the offset radius would be negative, the origin moves along the axis by offset
			// / sin(halfAngle) instead, and the radius is kept.
			return new Cone(Origin - (offset / Math.Sin(HalfAngle)) * DirZ, DirX, DirY, Radius, HalfAngle);
		}
		
		/// <summary>The starting radius of the cone.</summary>
		/// <value>The radius, in meters, measured from the axis in the <see cref="Surface.Direction"/>.</value>
		/// <remarks>The cone will taper up or down (based on the taper angle) in the positive direction of
		/// <see cref="Surface.Direction" />.</remarks>
		public double Radius
		{
			get { return this.radius; }
		}
		
		/// <summary>The half angle of the cone.</summary>
		/// <value>The angle, in radians and between ±PI/2, measured from the cone <see cref="Axis" />.</value>
		public double HalfAngle
		{
			get { return this.halfAngle; }
		}
		
		public ICurve Intersect(IPlane other)
		{
			// Only a plane perpendicular to the axis is handled, and any other plane returns null.
			// The cut is a circle centred where the plane meets the axis.
			if (!DirZ.IsParallelTo(other.DirZ)) return null;
			Point3D pointAxis = Axis.ProjectPoint(other.Origin).Point;
			double dist = Vector.Dot(this.DirZ, (other.ProjectPoint(this.Origin).Point - this.Origin));
			// Radius at the plane's height along the axis. If it is zero or negative, the plane
			// lies beyond the apex and null is returned.
			double radius = this.Radius + (dist * Math.Tan(this.HalfAngle));
			if (!Accuracy.LengthIsPositive(radius)) return null;
			return new Circle(pointAxis, other.DirX, other.DirY, radius);
		}

		/// <summary>
		/// The apex of the cone, where the radius created by the <see cref="Radius"/> and
		/// <see cref="HalfAngle"/> is zero.
		/// </summary>
		public Point3D Apex
		{
			get { return Origin + ApexParam * DirZ; }
		}

		/// <summary>
		/// The param of the apex along <see cref="Cone.DirZ"/>.
		/// </summary>
		private double ApexParam
		{
			get
			{
				// The apex lies where r + v*tan(a) = 0. For example, radius 1 and halfAngle PI/4
				// give v = -1. The side of the apex depends on the signs of both radius and
				// tan(halfAngle).
				return -radius / Math.Tan(halfAngle);
			}
		}

		/// <summary>
		/// Checks whether this cone contains the specified direction.
		/// </summary>
		/// <param name="direction">The direction to check for containment.</param>
		/// <returns><c>true</c> if this cone contains the specified direction.
		/// <c>false</c> otherwise.</returns>
		public bool Contains(Direction direction)
		{
			// A zero half angle gives a cylinder. Only directions parallel to the axis count, and
			// a non-positive radius also requires the same sense.
			if (this.halfAngle == 0.0)
			{
				if (!direction.IsParallelTo(this.Direction)) return false;
				if (this.Radius > 0.0)
				{
					return true;
				}
				else
				{
					return direction.IsSameAs(this.Direction);
				}
			}
			double dot = Vector.Dot(direction, this.Direction);
			if (dot < 0.0) return false;
			// The direction must lie strictly inside the opening angle about the axis. A direction
			// on the boundary is excluded.
			return (dot > Math.Cos(this.HalfAngle));
		}

		/// <inheritdoc cref="IHasAxis.Axis"/>
		public ILine Axis
		{
			get
			{
				return new Line(Origin, DirZ);
			}
		}

		/// <summary>
		/// Returns the same as <see cref="IHasDirection.Direction"/>
		/// </summary>
		public Direction Direction
		{
			get
			{
				return DirZ;
			}
		}

		public int Priority
		{
			get { return StandardPriority; }
		}

		public SurfaceType SurfaceType
		{
			get { return SurfaceType.Cone; }
		}

		public bool IsAnalytic
		{
			get { return true; }
		}

		public UV<bool> IsRuled
		{
			get { return new UV<bool>(false, true); }
		}

		public UorV IsDevelopable
		{
			get { return UorV.U; }
		}

		public IParameterization ParameterizationU
		{
			get { return Circle.CircleParameterization; }
		}

		public IParameterization ParameterizationV
		{
			get
			{
				double apex = ApexParam;
				// The V range is bounded only on the apex side. The other side is open, so the
				// parameter can reach the apex but cannot pass it.
				Bounds<double?> range = apex < 0.0 ?
					new Bounds<double?>(ApexParam, null) :
					new Bounds<double?>(null, ApexParam);
				return new Parameterization(ParamForm.Open, ParamType.Linear, range);

			}
		}

		public UV<IParameterization> Parameterization
		{
			get { return new UV<IParameterization>(((ISurface)this).ParameterizationU, ((ISurface)this).ParameterizationV); }
		}

		public UV<Bounds<bool>> IsSingular
		{
			get
			{
				Bounds<double?> range = ((ISurface)this).ParameterizationV.Bounds;
				// V is marked singular at whichever end is bounded, which is the apex end.
				return new UV<Bounds<bool>>(new Bounds<bool>(false, false),
											new Bounds<bool>(range.Start.HasValue, range.End.HasValue));
			}
		}

		public ITrimmedCurve GetUParamCurve(double v)
		{
			Point3D source = ((ISurface)this).Evaluate(new ParamUV(0.0, v)).Point;
			Point3D center = Axis.ProjectPoint(source).Point;
			// At the apex the circle would have zero radius, so a point curve is returned instead.
			if (source == center)
			{
				return TrimmedCurve.Create(new PointGeometryCurve(center));
			}
			return TrimmedCurve.Create(new Circle(center, DirX, DirY, (source - center).Magnitude));
		}

		public ITrimmedCurve GetVParamCurve(double u)
		{
			Point3D start = ((ISurface)this).Evaluate(new ParamUV(u, 0.0)).Point;
			// Two points on the generator at v = 0 and v = 1 give the direction of the ruling
			// line.
			Point3D end = ((ISurface)this).Evaluate(new ParamUV(u, 1.0)).Point;
			Direction dir = (end - start).Direction;
			return TrimmedCurve.Create(new Line(start, dir));
		}

		ISurface ISurface.Clone()
		{
			return ((ICone)this).Clone();
		}

		ISurface ISurface.CreateOffsetSurface(double offset)
		{
			return CreateOffsetSurface(offset);
		}

		ISurface ISurface.CreateTransformedCopy(Matrix trans)
		{
			return CreateTransformedCopy(trans);
		}

		ISurface ISurface.Mirror(IPlane plane)
		{
			return Mirror(plane);
		}

		public ISurfaceEvaluation Evaluate(ParamUV param)
		{
			return new ConeEvaluation(this, param);
		}

		public ISurfaceMathEvaluation EvaluateMath(ParamUV param)
		{
			return new ConeEvaluation(this, param);
		}

		public ISurfaceEvaluation ProjectPoint(Point3D point)
		{
			// u is the angle about the axis in the DirX/DirY plane, folded into [0, 2*PI].
			double u = Math.Atan2(Vector.Dot(DirY, point - Origin), Vector.Dot(DirX, point - Origin));
			while (u < 0) { u += 2 * Math.PI; if (u > 0) break; }
			while (u > 2 * Math.PI) { u -= 2 * Math.PI; if (u < 2 * Math.PI) break; }

			ICurveEvaluation curveEval = (new Line(Origin, DirZ) as IHasCurve).ProjectPoint(point);
			double v = curveEval.Param;
			double r = radius + v * Math.Tan(halfAngle);
			// distance is how far the point lies off the cone, measured radially from the axis
			// point.
			double distance = (point - curveEval.Point).Magnitude - r;
			double deltaZ = distance * Math.Cos(halfAngle);
			// The axial parameter is nudged by that radial error times cos*sin of the half angle,
			// which approximates the foot of the normal. With halfAngle 0 the nudge is zero.
			v += deltaZ * Math.Sin(halfAngle);

			return Evaluate(new ParamUV(u, v));
		}

		public ISurfaceEvaluation ProjectPointToSurface(Point3D point)
		{
			return ((ISurface)this).ProjectPoint(point);
		}

		/// <summary>Compares this and the specified <see cref="ICone" />.</summary>
		/// <param name="other">The cone to compare.</param>
		/// <returns>A GeometryComparison structure containing the comparison results.</returns>
		public GeometryComparison CompareTo(ICone other)
		{
			if (other == null)
				return GeometryComparison.DifferentType;
			ILine axis1 = this.Axis;
			ILine axis2 = other.Axis;
			GeometryComparison linesRelation = Line.CompareLines(axis1, axis2);

			if (linesRelation == GeometryComparison.DifferentForm)
				return linesRelation;

			double radius;

			// When the axes only coincide as lines, the radius is moved to the other cone's origin
			// before the radii are compared.
			if (linesRelation == GeometryComparison.Equal)
				radius = this.radius;
			else
				radius = this.radius + Math.Tan(halfAngle) * axis1.ProjectPoint(axis2.Origin).Param;

			if (!Accuracy.EqualLengths(radius, other.Radius))
				return GeometryComparison.DifferentForm;
			// When the axes point opposite ways, the half angles must be negatives of each other.
			if (linesRelation == GeometryComparison.OppositeForm)
			{
				if (!Accuracy.EqualAngles(halfAngle, -other.HalfAngle))
					return GeometryComparison.DifferentForm;
			}
			else if (!Accuracy.EqualAngles(halfAngle, other.HalfAngle))
				return GeometryComparison.DifferentForm;

			return linesRelation;
		}

		public sealed override GeometryComparison CompareGeometry(IHasGeometry otherGeom)
		{
			if (ReferenceEquals(this, otherGeom))
				return GeometryComparison.Equal;
			if (otherGeom == null)
				return GeometryComparison.DifferentType;

			return CompareTo(otherGeom.GetGeometry<ICone>());
		}

        public sealed override GeometryComparison CompareTo(IGeometry otherGeom)
        {
            return CompareTo(otherGeom as ICone);
        }

		ISurface IHasSurface.Surface { get { return this; } }
		TSurface IHasSurface.GetSurface<TSurface>() { return this as TSurface; }

		/// <summary>Returns a string representation of the cone.</summary>
		/// <remarks>
		/// The string returned is intended for debugging purposes like exception logging.</remarks>
		public override string ToString()
		{
			return
				string.Format(
					"Cone: Origin = {0}, Direction = {1}, Radius = {2}, HalfAngle = {3}",
					Origin,
					Direction,
					Radius,
					HalfAngle
				);
		}

        /// <inheritdoc />
        public global::PISurface GetTransferObject()
        {
            return new global::PISurface(this);
        }
	}
}
