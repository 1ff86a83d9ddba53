/*
 * Holds the inputs of an angular dimension: two extension lines whose directions bound the angle,
 * their reference intervals, a center point, the drawing plane and two relation flags. The angle
 * is computed lazily about the plane normal and cached in the only non-readonly field.
 * Transforming and trimming return new instances instead of changing this one. The explicit
 * interface members forward to the public ones, so every interface gives the same results. Most
 * getters call CheckValid and throw AnnotationError.InvalidDimension when a line, a direction or
 * the plane is missing.
 */
namespace OblaLio
{
    using System;

    using Geometry;

    using OblaLio.Annotations;

    using OblaLio.Numeric;

    public class AngularDimensionGeometry : IAngularDimensionGeometry
    {
        #region Fields

        private readonly ILine extensionLine0;
        private readonly ILine extensionLine1;
        private readonly Interval extensionInterval0;
        private readonly Interval extensionInterval1;
        private readonly Point3D center;
        private readonly IPlane plane;
        /// <summary>
        /// The two relation flags are copied into every new instance and handed to the trimming
        /// helper; nothing else in this class reads them.
        /// </summary>
        private readonly bool curve0relation;
        private readonly bool curve1relation;

        /// <summary>
        /// Cache for Angle. It is not copied by CreateTransformedCopy or by trimming, so each new
        /// instance computes its own.
        /// </summary>
        private Double? angle;

        #endregion

        #region Ctors

        /// <summary>
        /// The geometry is valid only when both lines are present, both directions are non-zero and
        /// a plane is present. The center point is not checked.
        /// </summary>
        public bool IsValid => (this.extensionLine0 != null) &&
                               !this.extensionLine0.Direction.IsZero &&
                               (this.extensionLine1 != null) &&
                               !this.extensionLine1.Direction.IsZero && plane != null;

        private void CheckValid()
        {
            if (!this.IsValid)
            {
                throw AnnotationError.InvalidDimension;
            }
        }

        public AngularDimensionGeometry(
            ILine extensionLine0,
            ILine extensionLine1,
            Interval extensionInterval0,
            Interval extensionInterval1,
            Point3D center,
            IPlane plane,
            bool curve0relation,
            bool curve1relation)
        {
            this.extensionLine0 = extensionLine0;
            this.extensionLine1 = extensionLine1;
            this.extensionInterval0 = extensionInterval0;
            this.extensionInterval1 = extensionInterval1;
            this.center = center;
            this.plane = plane;
            this.curve0relation = curve0relation;
            this.curve1relation = curve1relation;
        }

        #endregion

        #region IAngularDimensionGeometry Members

        public Direction StartDirection
        {
            get
            {
                this.CheckValid();

                return this.extensionLine0.Direction;
            }
        }

        public Direction EndDirection
        {
            get
            {
                this.CheckValid();

                return this.extensionLine1.Direction;
            }
        }

        public ILine Axis
        {
            get
            {
                IPlane plane;
                if (!this.TryGetPlane(out plane))
                {
                    throw AnnotationError.InvalidDimension;
                }

                // The axis runs through the center along the plane normal, which is the direction
                // the angle is measured about.
                return new Line(this.CenterPoint, plane.DirZ);
            }
        }

        #endregion

        #region IHasAngle Members

        public Double Value => this.Angle;

        public Double Angle
        {
            get
            {
                if (!this.angle.HasValue)
                {
                    if (this.StartDirection.IsZero || this.EndDirection.IsZero)
                    {
                        return 0;
                    }

                    // cross lies in the plane at +90 degrees from the start direction. The two dot
                    // products are therefore the end direction's components across and along the
                    // start direction, and Atan2 gives a signed angle in (-π, π]. Example: normal
                    // Z, start X and end Y give cross Y and Atan2(1, 0) = π/2.
                    var cross = Direction.Cross(this.plane.DirZ, this.StartDirection);
                    this.angle = Math.Atan2(
                        Vector.Dot(cross, this.EndDirection),
                        Vector.Dot(this.StartDirection, this.EndDirection));

                    // Angle measurements of acute angles may be slightly negative, whereas we always want them to be positive
                    // See AngleHelper.ClampMin
                    this.angle = AngleHelper.ClampMin(this.angle.Value, AngleHelper.RADIANS_IN_0_DEGREES);
                }

                return this.angle.Value;
            }
        }

        public Point3D CenterPoint
        {
            get
            {
                this.CheckValid();

                return this.center;
            }
        }

        #endregion

        #region IDimensionGeometryData Members

        /// <summary>
        /// Returns true and the stored plane in every case.
        /// </summary>
        public Boolean TryGetPlane(out IPlane plane)
        {
            plane = this.plane;
            return true;
        }

        #endregion

        #region IHasExtensionGeometry Members

        public ILine GetExtensionLine(Int32 index)
        {
            this.CheckValid();

            // Index 1 selects the second line and every other index selects the first.
            // GetExtensionReferenceInterval maps indexes the same way.
            switch (index)
            {
                case 1:
                    {
                        return this.extensionLine1;
                    }

                default:
                    {
                        return this.extensionLine0;
                    }
            }
        }

        public Interval GetExtensionReferenceInterval(Int32 index)
        {
            this.CheckValid();

            switch (index)
            {
                case 1:
                    {
                        return this.extensionInterval1;
                    }

                default:
                    {
                        return this.extensionInterval0;
                    }
            }
        }

        #endregion

        #region IDimensionGeometry Members

        public IAngularDimensionDisplay CreateDisplay(
            IDimensionGeometryData untrimmedGeometry,
            IDetailSettings settings,
            IDimensionPosition position,
            Int32? prefferedIndex)
        {
            // The helper receives only this geometry, the untrimmed geometry, the settings and the
            // position.
            return DimensionCreationHelper.CreateAngularDimensionDisplay(this, untrimmedGeometry, settings, position);
        }

        IDimensionCurveDisplay IDimensionGeometryData.CreateDisplay(
            IDimensionGeometryData untrimmedGeometry,
            IDetailSettings settings,
            IDimensionPosition position,
            Int32? prefferedIndex)
            => this.CreateDisplay(untrimmedGeometry, settings, position, prefferedIndex);

        IExtensionDisplay IHasExtensionGeometry.CreateDisplay(
            IDimensionGeometryData untrimmedGeometry,
            IDetailSettings settings,
            IDimensionPosition position,
            Int32? prefferedIndex)
            => this.CreateDisplay(untrimmedGeometry, settings, position, prefferedIndex);

        public IAngularDimensionGeometry CreateTransformedCopy(Matrix trans)
        {
            // Null extension lines stay null in the copy. The center and plane are transformed
            // with the same matrix, while the intervals and relation flags are reused as they are.
            var line0 = this.extensionLine0 == null ? null : this.extensionLine0.CreateTransformedCopy(trans);
            var line1 = this.extensionLine1 == null ? null : this.extensionLine1.CreateTransformedCopy(trans);
            var center = trans * this.center;
            var plane = this.plane.CreateTransformedCopy(trans);

            return new AngularDimensionGeometry(
                line0,
                line1,
                this.extensionInterval0,
                this.extensionInterval1,
                center,
                plane,
                this.curve0relation,
                this.curve1relation);
        }

        IDimensionGeometryData IDimensionGeometryData.CreateTransformedCopy(Matrix trans)
            => this.CreateTransformedCopy(trans);

        /// <summary>
        /// Any geometry that is not angular is Incompatible. An angular one is Same only when the
        /// angle (within Accuracy tolerance), both directions and the center all match; the first
        /// mismatch returns Different.
        /// </summary>
        public GeometryComparison CompareTo(IDimensionGeometryData otherGeom)
        {
            if (!(otherGeom is IAngularDimensionGeometry otherAngularGeom))
            {
                return GeometryComparison.Incompatible;
            }

            if (!Accuracy.EqualDoubles(otherGeom.Value, this.Value))
            {
                return GeometryComparison.Different;
            }

            if (!this.StartDirection.IsSameAs(otherAngularGeom.StartDirection))
            {
                return GeometryComparison.Different;
            }

            if (!this.EndDirection.IsSameAs(otherAngularGeom.EndDirection))
            {
                return GeometryComparison.Different;
            }

            // The center is compared with Point3D's inequality operator, not with the Accuracy
            // helper used for the angle.
            if (this.CenterPoint != otherAngularGeom.CenterPoint)
            {
                return GeometryComparison.Different;
            }

            return GeometryComparison.Same;
        }

        public IAngularDimensionGeometry CreateTrimmedDimensionGeometry(
            IAnnotationView view0,
            IAnnotationView view1,
            Boolean trimFirstReference,
            Boolean trimSecondReference)
        {
            // When neither view clips, this same instance is returned rather than a copy.
            if (!DimensionCreationHelper.HasAnnotationViewClipping(view0, view1))
            {
                return this;
            }

            // The lines and intervals go to the helper by ref through locals, so the helper can
            // replace them while this instance's fields stay untouched.
            var extensionLine0 = this.extensionLine0;
            var extensionLine1 = this.extensionLine1;
            var extensionInterval0 = this.extensionInterval0;
            var extensionInterval1 = this.extensionInterval1;

            if (DimensionCreationHelper.TrimPlanarAngularDimensionGeometry(
                view0,
                view1,
                trimFirstReference,
                trimSecondReference,
                this.curve0relation,
                this.curve1relation,
                ref extensionLine0,
                ref extensionLine1,
                ref extensionInterval0,
                ref extensionInterval1))
            {
                // The center and plane come from this instance; only the lines and intervals come
                // from the helper.
                return new AngularDimensionGeometry(
                    extensionLine0,
                    extensionLine1,
                    extensionInterval0,
                    extensionInterval1,
                    this.center,
                    this.plane,
                    this.curve0relation,
                    this.curve1relation);
            }

            // A failed trim yields the shared invalid-data instance rather than null.
            return InvalidDimensionData.Instance;
        }

        /// <summary>
        /// Through this interface the call is passed on to the public trimming method with the
        /// same arguments.
        /// </summary>
        IDimensionGeometryData IDimensionGeometryData.CreateTrimmedDimensionGeometry(
            IAnnotationView view0,
            IAnnotationView view1,
            Boolean trimFirstReference,
            Boolean trimSecondReference)
            => this.CreateTrimmedDimensionGeometry(view0, view1, trimFirstReference, trimSecondReference);

        #endregion
    }
}
