using System;

namespace OblaLio.Geometry
{
	/// <summary>Represents a 2D revolved surface</summary>
	[Serializable]
	public sealed partial class RevolvedSurface : FrameSurfaceBase, IRevolvedSurface
	{
		/// <summary>
		/// The generatrix is revolved about the line through Origin along DirZ.
		/// </summary>
		public const int StandardPriority = 5;

		private readonly ITrimmedCurve generatrix;

		public RevolvedSurface(Point3D origin, Direction dirX, Direction dirY, ITrimmedCurve generatrix)
			: base(origin, dirX, dirY)
		{
			this.generatrix = generatrix;
		}


        public RevolvedSurface(Point3D origin, Direction dirZ, ITrimmedCurve generatrix)
            : base(origin, dirZ)
        {
            this.generatrix = generatrix;
        }

        /// <summary>
        ///   <para>Creates a new <see cref="RevolvedSurface" /> instance.</para>
        /// </summary>
        /// <param name="origin">
        ///   <para>The origin.</para>
        /// </param>
        /// <param name="dirZ">
        ///   <para>The surface normal <see cref="Direction" />.</para>
        /// </param>
        /// <param name="curve">
        ///   <para>The profile curve.</para>
        /// </param>
        /// <param name="interval">
        ///   <para>The profile curve interval.</para>
        /// </param>
        public RevolvedSurface(Point3D origin, Direction dirZ, ICurve curve, Interval interval)
            : base(origin, dirZ)
        {
            this.generatrix = new TrimmedCurve(curve, interval);
        }

        /// <summary>
        ///   <para>Creates a new <see cref="RevolvedSurface" /> instance.</para>
        /// </summary>
        /// <param name="origin">
        ///   <para>The origin.</para>
        /// </param>
        /// <param name="dirZ">
        ///   <para>The surface normal <see cref="Direction" />.</para>
        /// </param>
        /// <param name="curve">
        ///   <para>The profile curve.</para>
        /// </param>
        public RevolvedSurface(Point3D origin, Direction dirZ, ICurve curve) : base(origin, dirZ)
        {
            this.generatrix = TrimmedCurve.Create(curve);
        }

        /// <summary>
        ///   <para>Creates a copy of the specified <see cref="IRevolvedSurface" />.</para>
        /// </summary>
        /// <param name="other">
        ///   <para>The revolved surface to copy.</para>
        /// </param>
        public RevolvedSurface(IRevolvedSurface other) : base(other)
        {
            this.generatrix = other.Generatrix;
        }

		public IRevolvedSurface Clone()
		{
			return new RevolvedSurface((IRevolvedSurface)this);
		}

		/// <summary>The <see cref="ITrimmedCurve"/> defining the profile that is being revolved.</summary>

		public ITrimmedCurve Generatrix
		{
			get { return generatrix; }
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
				return Direction.Cross(DirX, DirY);
			}
		}

		/// <inheritdoc cref="ISurface.Clone"/>
		ISurface ISurface.Clone()
		{
			return ((IRevolvedSurface)this).Clone();
		}

		/// <inheritdoc cref="ISurface.CreateOffsetSurface"/>
		public ISurface CreateOffsetSurface(double offset)
		{
			throw Error.NotImplementedException(this);
		}

		public ISurface CreateTransformedCopy(Matrix trans)
		{
			// Returns this same instance for the identity matrix. Otherwise the frame is rebuilt
			// as in Cone, and the profile curve is transformed too.
			if (trans == Matrix.Identity)
				return this;
			Direction dirX = trans * DirX;
			Direction dirY = Direction.Cross(trans * DirZ, dirX);
			return new RevolvedSurface(
							trans * Origin,
							dirX,
							dirY,
							TrimmedCurve.Create(generatrix, trans)
						);
		}

		public ISurface SurfaceCreateTransformedCopy(Matrix trans)
		{
			return ((ISurface)this).CreateTransformedCopy(trans);
		}

		/// <inheritdoc cref="ISurface.Mirror"/>
		public ISurface Mirror(IPlane plane)
		{
			throw Error.NotImplementedException(this);
		}

		public int Priority
		{
			get { return StandardPriority; }
		}

		public SurfaceType SurfaceType
		{
			get { return SurfaceType.Modeler; }
		}

		public bool IsAnalytic
		{
			get { return false; }
		}

		public UV<bool> IsRuled
		{
			get
			{
				// The surface is ruled in V only if the profile is a line or can be simplified to
				// a line segment.
				bool generatrixIsLine = ((IHasCurve)((IRevolvedSurface)this).Generatrix).GetCurve<ILine>() != null;
				if (!generatrixIsLine)
				{
					generatrixIsLine = (CurveSimplifyHelper.SimplifyCurveToLineSegment(((IRevolvedSurface)this).Generatrix) != null);
				}

				return new UV<bool>(false, generatrixIsLine);
			}
		}

		public UorV IsDevelopable
		{
			get
			{
				if (!((ISurface)this).IsRuled.V)
					return UorV.unknownDir;
				return UorV.U;
			}
		}

		public IParameterization ParameterizationU
		{
			get { return Circle.CircleParameterization; }
		}

		public IParameterization ParameterizationV
		{
			get { return ((IRevolvedSurface)this).Generatrix.Parameterization; }
		}

		public UV<IParameterization> Parameterization
		{
			get { return new UV<IParameterization>(((ISurface)this).ParameterizationU, ((ISurface)this).ParameterizationV); }
		}

		public UV<Bounds<bool>> IsSingular
		{
			get
			{
				ILine axis = this.Axis;
				// V is singular at a profile end that lies on the axis, because that end collapses
				// to a point when revolved.
				bool singularStart = axis.ContainsPoint(generatrix.StartPoint);
				bool singularEnd = axis.ContainsPoint(generatrix.EndPoint);
				return new UV<Bounds<bool>>(new Bounds<bool>(false, false),
											new Bounds<bool>(singularStart, singularEnd));
			}
		}

		public ISurfaceEvaluation Evaluate(ParamUV param)
		{
			return new RevolvedSurfaceEvaluation(this, param);
		}

		/// <summary>
		/// The derivatives of P(u, v) = Origin + x(v) (cos u DirX + sin u DirY) + z(v) DirZ, where
		/// x and z are the profile point's parts along DirX and DirZ. The meridian and the
		/// parallel are the principal directions of a surface of revolution, so the principal
		/// curvatures are the normal curvatures along the U and V derivatives.
		/// </summary>
		public ISurfaceMathEvaluation EvaluateMath(ParamUV param)
		{
			ISurfaceEvaluation eval = Evaluate(param);
			ICurveEvaluation profile = generatrix.Evaluate(param.V);
			Vector radial = Math.Cos(param.U) * DirX + Math.Sin(param.U) * DirY;
			Vector around = -Math.Sin(param.U) * DirX + Math.Cos(param.U) * DirY;
			double x = Vector.Dot(profile.Point - Origin, DirX);
			Vector d1 = profile.Derivative;
			Vector d2 = profile.Derivative2;
			Vector uDerivative = x * around;
			Vector vDerivative = Vector.Dot(d1, DirX) * radial + Vector.Dot(d1, DirZ) * DirZ;
			Vector uuDerivative = -x * radial;
			Vector uvDerivative = Vector.Dot(d1, DirX) * around;
			Vector vvDerivative = Vector.Dot(d2, DirX) * radial + Vector.Dot(d2, DirZ) * DirZ;

			Direction normal = eval.Normal;
			double uCurvature = uDerivative.IsZero ? double.NaN : Vector.Dot(uuDerivative, normal) / uDerivative.MagnitudeSquared;
			double vCurvature = vDerivative.IsZero ? double.NaN : Vector.Dot(vvDerivative, normal) / vDerivative.MagnitudeSquared;
			double minCurvature = uCurvature;
			double maxCurvature = vCurvature;
			Direction minDir = uDerivative.Direction;
			Direction maxDir = vDerivative.Direction;
			if (minCurvature > maxCurvature)
			{
				minCurvature = vCurvature;
				maxCurvature = uCurvature;
				minDir = vDerivative.Direction;
				maxDir = uDerivative.Direction;
			}
			return new SurfaceMathEvaluation(param, eval.Point, normal, uDerivative, vDerivative, uuDerivative, uvDerivative, vvDerivative,
				minCurvature, minDir, maxCurvature, maxDir);
		}

		/// <summary>
		/// The parallel at v: a circle about the axis through the profile point, starting on
		/// the DirX side as U does (a point where the profile meets the axis).
		/// </summary>
		public ITrimmedCurve GetUParamCurve(double v)
		{
			Point3D point = Evaluate(new ParamUV(0.0, v)).Point;
			Point3D center = Axis.ProjectPoint(point).Point;
			if (point == center)
				return TrimmedCurve.Create(new PointGeometryCurve(center));
			return TrimmedCurve.Create(new Circle(center, DirX, DirY, (point - center).Magnitude));
		}

		/// <summary>
		/// The meridian at u: the profile turned by u about the axis.
		/// </summary>
		public ITrimmedCurve GetVParamCurve(double u)
		{
			return TrimmedCurve.Create(generatrix, Matrix.CreateRotationAboutAxis(Axis, u));
		}

		public ISurfaceEvaluation ProjectPoint(Point3D point)
		{
            // The circle's radius does not affect the projected angle; only the angle about the
            // axis is taken from it.
            double param = ((IHasCurve)new Circle(Origin, DirX, DirY, 10)).ProjectPoint(point).Param;
			Vector v = point - Origin;
			double vx = Vector.Dot(v, DirX);
			double vy = Vector.Dot(v, DirY);
			double vz = Vector.Dot(v, DirZ);

			// The point is rotated into the DirX/DirZ half plane, keeping its distance from the
			// axis and its height, and then projected onto the profile.
			Point3D pt = Origin + DirX * Math.Sqrt(vx * vx + vy * vy) + DirZ * vz;
			ICurveEvaluation eval = ((IRevolvedSurface)this).Generatrix.ProjectPointToCurve(pt);

			return Evaluate(new ParamUV(param, eval.Param));
		}

		public ISurfaceEvaluation ProjectPointToSurface(Point3D point)
		{
			return ((ISurface)this).ProjectPoint(point);
		}

		/// <summary>Compares this IRevolvedSurface and the specified IRevolvedSurface.</summary>
		/// <param name="other">The IRevolvedSurface to compare with this IRevolvedSurface.</param>
		/// <returns>A GeometryComparison structure containing the comparison results.</returns>
		public GeometryComparison CompareTo(IRevolvedSurface other)
		{
			if (other == null)
				return GeometryComparison.DifferentType;
			// Surfaces are treated as matching when their profile lengths agree and their axes
			// compare equal; the profile shapes themselves are not compared.
			if (!Accuracy.EqualLengths(generatrix.Curve.GetLength(generatrix.Interval),
									   other.Generatrix.Curve.GetLength
									   (other.Generatrix.Interval)))
				return GeometryComparison.DifferentForm;
			return this.Axis.CompareTo(other.Axis);
		}

		// Compares this and the specified IHasGeometry<IRevolvedSurface> 
		public sealed override GeometryComparison CompareGeometry(IHasGeometry otherGeom)
		{
			if (ReferenceEquals(this, otherGeom))
				return GeometryComparison.Equal;
			// Null gives DifferentForm here, unlike Cone, which returns DifferentType.
			if (otherGeom == null)
				return GeometryComparison.DifferentForm;

			return CompareTo(otherGeom.GetGeometry<IRevolvedSurface>());
		}

        public sealed override GeometryComparison CompareTo(IGeometry otherGeom)
        {
            return CompareTo(otherGeom as IRevolvedSurface);
        }

		ISurface IHasSurface.Surface { get { return this; } }
		TSurface IHasSurface.GetSurface<TSurface>() { return this as TSurface; }


		public override string ToString()
		{
			return String.Format(
				"RevolvedSurface: Origin = {0}, Direction = {1}, Generatrix = {2}",
				Origin,
				Direction,
				Generatrix
			);
		}

	}
}
