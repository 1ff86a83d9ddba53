/*
 * Models a sphere as a radius on a local frame. U is longitude over the shared circle
 * parameterization, and V is latitude over [-π/2, π/2], which is singular at both poles.
 * Evaluation and point projection hand out SphereEvaluation objects that read the radius and frame
 * back from this instance. The latitude and meridian curves follow the same formula. The explicit
 * ISurface members forward to the typed methods. Comparison tests the radius first, then the
 * origin, then DirZ.
 */
namespace OblaLio.Geometry
{
    using System;

    [Serializable]
    public sealed class Sphere : FrameSurfaceBase, ISphere, ISurface, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasSurface, IHasFrameGeometry, IHasOriginGeometry, IHasOrigin, IHasFrame, IHasRadiusGeometry, IHasRadius
    {
        private readonly double radius;
        public const int StandardPriority = 4;
        /// <summary>
        /// Latitude range shared by every sphere: open from -π/2 to π/2, so both ends are poles,
        /// which IsSingular reports. GetVParamCurve trims meridians to this range.
        /// </summary>
        private static readonly Parameterization parameterizationV = new Parameterization(ParamForm.Open, ParamType.Circular, new Bounds<double?>(-AngleHelper.HalfPi, AngleHelper.HalfPi));

        private Sphere()
        {
        }

        public Sphere(Point3D origin, Direction dirX, Direction dirY, double radius) : base(origin, dirX, dirY)
        {
            this.radius = radius;
        }

        public Sphere(Point3D origin, double radius) : base(origin)
        {
            this.radius = radius;
        }

        public Sphere(ISphere other) : base(other)
        {
            this.radius = other.Radius;
        }

        public ISphere Clone()
        {
            return new Sphere(this);
        }

        /// <summary>
        /// Grows the radius by the offset and keeps the frame. A radius that Accuracy does not
        /// count as positive returns null, so radius 2 with offset -3 (giving -1) yields no
        /// surface.
        /// </summary>
        public ISphere CreateOffsetSurface(double offset)
        {
            double newRadius = this.Radius + offset;
            if (!Accuracy.LengthIsPositive(newRadius))
            {
                return null;
            }
            return new Sphere(this.Origin, this.DirX, this.DirY, newRadius);
        }

        /// <summary>
        /// The identity matrix returns this same instance rather than a new one. Otherwise the new
        /// DirX is the transformed DirX, and the new DirY is the transformed DirZ crossed with it,
        /// so the frame is rebuilt from two transformed axes. The radius goes through the Matrix
        /// scalar operator.
        /// </summary>
        public ISphere CreateTransformedCopy(Matrix trans)
        {
            if (trans == Matrix.Identity)
            {
                return this;
            }
            Direction direction = trans * this.DirX;
            Direction direction2 = Direction.Cross(trans * this.DirZ, direction);
            return new Sphere(trans * this.Origin, direction, direction2, trans * this.radius);
        }

        public ISurface SurfaceCreateTransformedCopy(Matrix trans)
        {
            return this.CreateTransformedCopy(trans);
        }

        public ISphere Mirror(IPlane plane)
        {
            // A reflection reverses handedness, so the mirrored DirY is negated to keep a
            // right-handed frame. The radius is unchanged.
            return new Sphere(this.Origin.Mirror(plane), this.DirX.Mirror(plane), -this.DirY.Mirror(plane), this.Radius);
        }

        public PISurface GetTransferObject()
        {
            return new PISurface(this);
        }

        ISurface ISurface.Clone()
        {
            return this.Clone();
        }

        ISurface ISurface.CreateOffsetSurface(double offset)
        {
            return this.CreateOffsetSurface(offset);
        }

        ISurface ISurface.CreateTransformedCopy(Matrix trans)
        {
            return this.CreateTransformedCopy(trans);
        }

        ISurface ISurface.Mirror(IPlane plane)
        {
            return this.Mirror(plane);
        }

        public double Radius
        {
            get
            {
                return this.radius;
            }
        }

        public override string ToString()
        {
            return $"Sphere: Origin = {this.Origin}, Radius = {this.Radius}";
        }

        public int Priority
        {
            get
            {
                return 4;
            }
        }

        public SurfaceType SurfaceType
        {
            get
            {
                return OblaLio.Geometry.SurfaceType.Sphere;
            }
        }

        public bool IsAnalytic
        {
            get
            {
                return true;
            }
        }

        public UV<bool> IsRuled
        {
            get
            {
                return new UV<bool>(false, false);
            }
        }

        public UorV IsDevelopable
        {
            get
            {
                return UorV.unknownDir;
            }
        }

        public IParameterization ParameterizationU
        {
            get
            {
                return OblaLio.Geometry.Circle.CircleParameterization;
            }
        }

        public IParameterization ParameterizationV
        {
            get
            {
                return parameterizationV;
            }
        }

        public UV<IParameterization> Parameterization
        {
            get
            {
                return new UV<IParameterization>(this.ParameterizationU, this.ParameterizationV);
            }
        }

        public UV<Bounds<bool>> IsSingular
        {
            get
            {
                // U is longitude and has no singular ends. Both V ends are poles, where every U
                // gives the same point.
                return new UV<Bounds<bool>>(new Bounds<bool>(false, false), new Bounds<bool>(true, true));
            }
        }

        /// <summary>
        /// Latitude circle raised radius·sin v along DirZ, with radius |radius·cos v|. For radius 2
        /// and v = π/6 the center rises 1 and the circle radius is about 1.732. At a pole the
        /// circle radius is zero within tolerance, so a point curve is returned instead.
        /// </summary>
        public ITrimmedCurve GetUParamCurve(double v)
        {
            Point3D origin = this.Origin + Math.Sin(v) * this.radius * this.DirZ;
            double length = Math.Abs(Math.Cos(v) * this.radius);
            if (Accuracy.LengthIsZero(length))
            {
                return TrimmedCurve.Create(new PointGeometryCurve(origin));
            }
            return TrimmedCurve.Create(new Circle(origin, this.DirX, this.DirY, length));
        }

        /// <summary>
        /// Meridian circle in the plane spanned by the longitude direction at u and DirZ. Trimming
        /// it to the V range makes it a half circle from the south pole to the north pole.
        /// </summary>
        public ITrimmedCurve GetVParamCurve(double u)
        {
            return TrimmedCurve.Create(new Circle(this.Origin, (Math.Cos(u) * this.DirX + Math.Sin(u) * this.DirY).Direction, this.DirZ, this.radius), parameterizationV.Range);
        }

        public ISurfaceEvaluation Evaluate(ParamUV param)
        {
            return new SphereEvaluation(this, param);
        }

        public ISurfaceMathEvaluation EvaluateMath(ParamUV param)
        {
            return new SphereEvaluation(this, param);
        }

        /// <summary>
        /// Takes the point's coordinates a, b, c in the local frame, then u = atan2(b, a) and v =
        /// atan2(c, √(a²+b²)). The square root is never negative, so v stays within [-π/2, π/2].
        /// For a point 5 units up DirZ, u = atan2(0, 0) = 0 and v = π/2.
        /// </summary>
        public ISurfaceEvaluation ProjectPoint(Point3D point)
        {
            Vector vector = point - this.Origin;
            double a = vector.GetProjection(this.DirX);
            double b = vector.GetProjection(this.DirY);
            double c = vector.GetProjection(this.DirZ);
            // The squared distance from the center is what gets tested. A point at the center has
            // no direction, so the north pole (u 0, v π/2) is returned.
            if (Accuracy.LengthIsZero(((a * a) + (b * b)) + (c * c)))
            {
                return this.Evaluate(new ParamUV(0.0, AngleHelper.HalfPi));
            }
            double u = Math.Atan2(b, a);
            double v = Math.Atan2(c, Math.Sqrt((a * a) + (b * b)));
            return this.Evaluate(new ParamUV(u, v));
        }

        public ISurfaceEvaluation ProjectPointToSurface(Point3D point)
        {
            return this.ProjectPoint(point);
        }

        /// <summary>
        /// Only the radius, origin and DirZ are tested, and DirX is ignored. Spheres whose frames
        /// differ only by a turn about DirZ therefore count as Equal. A different DirZ with the
        /// same origin and radius gives SameForm.
        /// </summary>
        public GeometryComparison CompareTo(ISphere other)
        {
            if (other == null)
            {
                return GeometryComparison.DifferentType;
            }
            if (!Accuracy.EqualLengths(this.radius, other.Radius))
            {
                return GeometryComparison.DifferentForm;
            }
            if (this.Origin == other.Origin)
            {
                if (this.DirZ == other.DirZ)
                {
                    return GeometryComparison.Equal;
                }
                return GeometryComparison.SameForm;
            }
            return GeometryComparison.DifferentForm;
        }

        public sealed override GeometryComparison CompareTo(IGeometry otherGeom)
        {
            return this.CompareTo(otherGeom as ISphere);
        }

        public sealed override GeometryComparison CompareGeometry(IHasGeometry otherGeom)
        {
            // Returns Equal at once when == matches the argument with this instance.
            if (this == otherGeom)
            {
                return GeometryComparison.Equal;
            }
            if (otherGeom == null)
            {
                return GeometryComparison.DifferentType;
            }
            // GetGeometry decides the conversion. A null result reaches the typed CompareTo and
            // becomes DifferentType.
            return this.CompareTo(otherGeom.GetGeometry<ISphere>());
        }

        ISurface IHasSurface.Surface
        {
            get
            {
                return this;
            }
        }

        TSurface IHasSurface.GetSurface<TSurface>()
        {
            // Yields null when this sphere is not a TSurface.
            return (this as TSurface);
        }
    }
}
