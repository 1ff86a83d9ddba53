/*
 * Models a torus as major and minor radii on a local frame. U turns about DirZ and V goes around
 * the tube, and TorusEvaluation computes the point as origin + (R + r cos v)(cos u DirX + sin u
 * DirY) + r sin v DirZ. GetTorusType classifies the radius pair and gives the V half-range.
 * ParameterizationV, IsSingular, MaxV and the V curves all derive from it anew on each call.
 * Projection and evaluation create TorusEvaluation objects that read back from this instance, and
 * the ISurface members forward to the typed methods.
 */
namespace OblaLio.Geometry
{
    using System;

    [Serializable]
    public sealed class Torus : FrameSurfaceBase, ITorus, ISurface, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasSurface, IHasFrameGeometry, IHasOriginGeometry, IHasOrigin, IHasFrame, IHasAxisGeometry, IHasDirectionGeometry, IHasDirection, IHasAxis
    {
        /// <summary>
        /// May be zero or negative. GetTorusType classes a negative value as Lemon, and Circle
        /// takes its absolute value.
        /// </summary>
        private readonly double majorRadius;
        private readonly double minorRadius;
        public const int StandardPriority = 4;

        private Torus()
        {
        }

        public Torus(Point3D origin, Direction dirX, Direction dirY, double majorRadius, double minorRadius) : base(origin, dirX, dirY)
        {
            this.majorRadius = majorRadius;
            this.minorRadius = minorRadius;
        }

        public Torus(Point3D origin, Direction dirZ, double majorRadius, double minorRadius) : base(origin, dirZ)
        {
            this.majorRadius = majorRadius;
            this.minorRadius = minorRadius;
        }

        public Torus(ITorus other) : base(other)
        {
            this.majorRadius = other.MajorRadius;
            this.minorRadius = other.MinorRadius;
        }

        public ITorus Clone()
        {
            return new Torus(this);
        }

        public ITorus CreateOffsetSurface(double offset)
        {
            // Only the tube radius changes. The result is null when Accuracy does not count it as
            // positive, so minor radius 1 with offset -1 gives null.
            double newMinorRadius = this.MinorRadius + offset;
            if (!Accuracy.LengthIsPositive(newMinorRadius))
            {
                return null;
            }
            return new Torus(this.Origin, this.DirX, this.DirY, this.MajorRadius, newMinorRadius);
        }

        /// <summary>
        /// The identity matrix returns this instance. Otherwise the frame is rebuilt from the
        /// transformed DirX and DirZ, and both radii go through the Matrix scalar operator.
        /// </summary>
        public ITorus CreateTransformedCopy(Matrix trans)
        {
            if (trans == Matrix.Identity)
            {
                return this;
            }
            Direction direction = trans * this.DirX;
            Direction direction2 = Direction.Cross(trans * this.DirZ, direction);
            return new Torus(trans * this.Origin, direction, direction2, trans * this.MajorRadius, trans * this.MinorRadius);
        }

        public ISurface SurfaceCreateTransformedCopy(Matrix trans)
        {
            return this.CreateTransformedCopy(trans);
        }

        public ITorus Mirror(IPlane plane)
        {
            // The mirrored DirY is negated to undo the handedness reversal of a reflection. Both
            // radii are kept.
            return new Torus(this.Origin.Mirror(plane), this.DirX.Mirror(plane), -this.DirY.Mirror(plane), this.MajorRadius, this.MinorRadius);
        }

        public double MajorRadius
        {
            get
            {
                return this.majorRadius;
            }
        }

        public double MinorRadius
        {
            get
            {
                return this.minorRadius;
            }
        }

        /// <summary>
        /// Classifies the torus and sets maxV, the half-width of the V range. Donut (major &gt;
        /// minor) and OsculatingApple (equal radii) both use the full ±π. Apple uses π − acos(R/r):
        /// for R = 1, r = 2, acos(0.5) = π/3, so maxV = 2π/3. Lemon (R &lt; 0) uses acos(|R|/r):
        /// for R = -1, r = 2, maxV = π/3. R = 0 falls through to Apple with ±π/2.
        /// </summary>
        public TorusType GetTorusType(out double maxV)
        {
            int comparison = Accuracy.CompareLength(this.majorRadius, this.minorRadius);
            if (comparison > 0)
            {
                maxV = Math.PI;
                return TorusType.Donut;
            }
            if (comparison == 0)
            {
                maxV = Math.PI;
                return TorusType.OsculatingApple;
            }
            comparison = Accuracy.CompareLength(this.majorRadius, 0.0);
            if (comparison > 0)
            {
                maxV = Math.PI - Math.Acos(this.majorRadius / this.minorRadius);
                return TorusType.Apple;
            }
            if (comparison < 0)
            {
                maxV = Math.Acos(Math.Abs(this.majorRadius) / this.minorRadius);
                return TorusType.Lemon;
            }
            maxV = Math.PI / 2;
            return TorusType.Apple;
        }

        /// <summary>
        /// Reruns the classification on every read and discards the type itself.
        /// </summary>
        public double MaxV
        {
            get
            {
                double maxV;
                this.GetTorusType(out maxV);
                return maxV;
            }
        }

        public PISurface GetTransferObject()
        {
            return new PISurface(this);
        }

        public ICircle Circle
        {
            get
            {
                // Spine circle through the tube centers. It uses |MajorRadius|, so a negative
                // major radius still gives a positive circle radius.
                return new Circle(this.Origin, this.DirX, this.DirY, Math.Abs(this.MajorRadius));
            }
        }

        public ILine Axis
        {
            get
            {
                return new Line(this.Origin, this.DirZ);
            }
        }

        public Direction Direction
        {
            get
            {
                return this.DirZ;
            }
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
                return OblaLio.Geometry.SurfaceType.Torus;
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
                double maxV;
                // Donut and OsculatingApple are periodic over ±π. Apple and Lemon are open over
                // ±maxV, because their V ends meet the axis. The last return runs only for a value
                // outside the four members.
                switch (this.GetTorusType(out maxV))
                {
                    case TorusType.Donut:
                    case TorusType.OsculatingApple:
                        return new Parameterization(ParamForm.Periodic, ParamType.Circular, new Bounds<double?>(-maxV, maxV));

                    case TorusType.Apple:
                    case TorusType.Lemon:
                        return new Parameterization(ParamForm.Open, ParamType.Circular, new Bounds<double?>(-maxV, maxV));
                }
                return new Parameterization(ParamForm.Periodic, ParamType.Circular, new Bounds<double?>(-maxV, maxV));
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
                double maxV;
                // Relies on the enum order Donut, OsculatingApple, Apple, Lemon: every type after
                // Donut has its V ends on the axis. For R = 1 and r = 2, maxV = 2π/3, so cos maxV
                // = −0.5 and R + r cos v = 0, which puts both ends on the axis.
                bool vEndsSingular = this.GetTorusType(out maxV) > TorusType.Donut;
                return new UV<Bounds<bool>>(new Bounds<bool>(false, false), new Bounds<bool>(vEndsSingular, vEndsSingular));
            }
        }

        public ITrimmedCurve GetUParamCurve(double v)
        {
            // Takes the surface point at u = 0 and projects it onto the axis. The foot of that
            // projection is the center and the distance to it is the radius. When the point lies
            // on the axis, a point curve is returned.
            Point3D point = this.Evaluate(new ParamUV(0.0, v)).Point;
            Point3D center = this.Axis.ProjectPoint(point).Point;
            if (point == center)
            {
                return TrimmedCurve.Create(new PointGeometryCurve(center));
            }
            return TrimmedCurve.Create(new Circle(center, this.DirX, this.DirY, (point - center).Magnitude));
        }

        public ITrimmedCurve GetVParamCurve(double u)
        {
            // Tube circle at angle u, spanned by the radial direction and DirZ and trimmed to the
            // range of ParameterizationV. It is centered MajorRadius along the radial direction,
            // which is on the opposite side when R is negative.
            Direction direction = (Math.Cos(u) * this.DirX + Math.Sin(u) * this.DirY).Direction;
            return TrimmedCurve.Create(new Circle(this.Origin + (this.MajorRadius * direction), direction, this.DirZ, this.MinorRadius), this.ParameterizationV.Range);
        }

        public ISurfaceEvaluation Evaluate(ParamUV param)
        {
            return new TorusEvaluation(this, param);
        }

        public ISurfaceMathEvaluation EvaluateMath(ParamUV param)
        {
            return new TorusEvaluation(this, param);
        }

        public ISurfaceEvaluation ProjectPoint(Point3D point)
        {
            Vector vector = point - this.Origin;
            // Longitude comes from the point's DirX and DirY components and is passed through
            // AngleHelper.ClampMin with a lower bound of 0.
            double u = AngleHelper.ClampMin(Math.Atan2(Vector.Dot(this.DirY, vector), Vector.Dot(this.DirX, vector)), 0.0);
            Direction direction = (Math.Cos(u) * this.DirX + Math.Sin(u) * this.DirY).Direction;
            Vector vector2 = this.MajorRadius * direction;
            // Offset of the point from the tube center on the point's own side of the axis.
            Vector vector3 = vector - vector2;
            // When R ≥ r, v is the angle of that offset in the plane of the radial direction and
            // DirZ. For R = 3, r = 1 and a point 4 along DirX, u = 0, the offset is DirX and v =
            // 0. The test uses the raw radii, not Accuracy.
            if (this.MajorRadius >= this.MinorRadius)
            {
                double v = AngleHelper.ClampMin(Math.Atan2(Vector.Dot(this.DirZ, vector3), Vector.Dot(direction, vector3)), -Math.PI);
                return this.Evaluate(new ParamUV(u, v));
            }
            // For Apple and Lemon the point is also measured from the tube center on the opposite
            // side, whose radial direction at u + π is −direction. The candidate whose evaluated
            // point is strictly closer wins, and a tie returns the opposite side.
            Vector vector4 = vector + vector2;
            double nearSideV = AngleHelper.ClampMin(Math.Atan2(Vector.Dot(this.DirZ, vector3), Vector.Dot(direction, vector3)), -Math.PI);
            double farSideV = AngleHelper.ClampMin(Math.Atan2(Vector.Dot(this.DirZ, vector4), Vector.Dot(-direction, vector4)), -Math.PI);
            if ((this.Evaluate(new ParamUV(u, nearSideV)).Point - point).MagnitudeSquared < (this.Evaluate(new ParamUV(u + Math.PI, farSideV)).Point - point).MagnitudeSquared)
            {
                return this.Evaluate(new ParamUV(u, nearSideV));
            }
            return this.Evaluate(new ParamUV(AngleHelper.ClampMin(u + Math.PI, 0.0), farSideV));
        }

        public ISurfaceEvaluation ProjectPointToSurface(Point3D point)
        {
            return this.ProjectPoint(point);
        }

        public GeometryComparison CompareTo(ITorus other)
        {
            if (other == null)
            {
                return GeometryComparison.DifferentType;
            }
            // Equal only when both radii, the origin and the axis direction all match. Any
            // difference gives DifferentForm, and SameForm is never returned.
            if (((Accuracy.EqualLengths(this.MajorRadius, other.MajorRadius) && Accuracy.EqualLengths(this.MinorRadius, other.MinorRadius)) && (this.Origin == other.Origin)) && (this.Direction == other.Direction))
            {
                return GeometryComparison.Equal;
            }
            return GeometryComparison.DifferentForm;
        }

        public sealed override GeometryComparison CompareTo(IGeometry otherGeom)
        {
            return this.CompareTo(otherGeom as ITorus);
        }

        public sealed override GeometryComparison CompareGeometry(IHasGeometry otherGeom)
        {
            if (this == otherGeom)
            {
                return GeometryComparison.Equal;
            }
            if (otherGeom == null)
            {
                return GeometryComparison.DifferentType;
            }
            return this.CompareTo(otherGeom.GetGeometry<ITorus>());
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
            return (this as TSurface);
        }

        public override string ToString()
        {
            return $"Torus: Origin = {this.Origin}, Direction = {this.Direction}, MajorRadius = {this.MajorRadius}, MinorRadius = {this.MinorRadius}";
        }

        /// <summary>
        /// Member order matters, because IsSingular compares the type with &gt; Donut.
        /// </summary>
        public enum TorusType
        {
            Donut,
            OsculatingApple,
            Apple,
            Lemon
        }
    }
}
