/*
 * Builds derived geometry from a moniker to a bounded geometric and a measurement direction: on a
 * plane it yields the segment between the geometric's two extreme points along the sizing
 * direction, projected onto the plane, or a point curve when both extremes coincide.
 * GetProjectedGeometry resolves the moniker inside a provider and lets the base cache the result
 * against the plane and the single determinant's update state. Which extreme point queries run
 * depends on the created version. Copies keep the direction and moniker, rotate the direction or
 * swap in a remapped moniker.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// derived geometry based on extreme values of projected bounded curve.
    /// </summary>
    [Serializable]
    public class ExtremePointOnBoundedGeometric : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes, ICopyReorientable<IDerivedGeometry>
    {
        /// <summary>
        /// Set only in constructors; null after the protected parameterless constructor, and every
        /// member checks for that.
        /// </summary>
        private readonly IMoniker<IBoundedGeometric> boundedGeometricMoniker;
        private readonly ExtensibleEnum<MeasurementDirection> measurementDirection;

        /// <summary>
        /// Opposite means the next direction in the rotation cycle, not a reversal, e.g. NegativeX
        /// gives NegativeY; the moniker and created version are kept.
        /// </summary>
        public IDerivedGeometry GetOppositeCopy()
        {
            return new ExtremePointOnBoundedGeometric(this, RotateMeasurementDirection((MeasurementDirection)this.measurementDirection));
        }
        public IDerivedGeometry GetReversedCopy()
        {
            // A shallow clone, so it starts with the same moniker and cached curve references; the
            // base replaces the state list rather than changing it, so sharing it is harmless.
            return (IDerivedGeometry)this.MemberwiseClone();
        }
        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }
        /// <summary>
        /// The context and predicate are not read; the frozen copy is a plain clone.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, System.Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)this.MemberwiseClone();
        }
        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, System.Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }
        /// <summary>
        /// Returns null for a null geometric and for any segment; otherwise wraps the geometric's
        /// moniker.
        /// </summary>
        public static ExtremePointOnBoundedGeometric TryCreate(IBoundedGeometric boundedGeometric, MeasurementDirection measurementDirection)
        {
            if (boundedGeometric == null)
                return null;

            if (boundedGeometric is ISegment)
                return null;

            return new ExtremePointOnBoundedGeometric(boundedGeometric, measurementDirection);
        }
        /// <summary>
        /// Goes through the moniker constructor without a base copy, so the result is stamped with
        /// the current release and no unknown XML data is carried over; other must not be null.
        /// </summary>
        public static ExtremePointOnBoundedGeometric CreateFrom(ExtremePointOnBoundedGeometric other, MeasurementDirection newMeasDirection)
        {
            return new ExtremePointOnBoundedGeometric(other.boundedGeometricMoniker, newMeasDirection);
        }


        protected ExtremePointOnBoundedGeometric()
        {
        }
        /// <summary>
        /// Reads the geometric's moniker at once, so a null geometric throws here; TryCreate checks
        /// for null first.
        /// </summary>
        protected ExtremePointOnBoundedGeometric(IBoundedGeometric boundedGeometric, ExtensibleEnum<MeasurementDirection> measurementDirection)
            : this(boundedGeometric.Moniker, measurementDirection)
        {
        }
        protected ExtremePointOnBoundedGeometric(IMoniker<IBoundedGeometric> boundedGeometricMoniker, ExtensibleEnum<MeasurementDirection> measurementDirection)
        {
            this.boundedGeometricMoniker = boundedGeometricMoniker;
            this.measurementDirection = measurementDirection;
        }
        /// <summary>
        /// With a null source both fields stay null or default and the base stamps the current
        /// release.
        /// </summary>
        protected ExtremePointOnBoundedGeometric(ExtremePointOnBoundedGeometric other)
            : base(other)
        {
            if (other != null)
            {
                this.boundedGeometricMoniker = other.boundedGeometricMoniker;
                this.measurementDirection = other.measurementDirection;
            }
        }
        /// <summary>
        /// The new direction is set even when the source is null.
        /// </summary>
        protected ExtremePointOnBoundedGeometric(ExtremePointOnBoundedGeometric other, MeasurementDirection measurementDirection)
            : base(other)
        {
            if (other != null)
            {
                this.boundedGeometricMoniker = other.boundedGeometricMoniker;
            }
            this.measurementDirection = measurementDirection;
        }
        /// <summary>
        /// A null moniker keeps the source's moniker instead of clearing it.
        /// </summary>
        protected ExtremePointOnBoundedGeometric(ExtremePointOnBoundedGeometric other, IMoniker<IBoundedGeometric> boundedGeometricMoniker)
            : this(other)
        {
            if (boundedGeometricMoniker != null)
            {
                this.boundedGeometricMoniker = boundedGeometricMoniker;
            }
        }

        protected override bool EqualData(IDerivedGeometry other)
        {
            if (object.ReferenceEquals(this, other))
                return true;

            var otherEx = other as ExtremePointOnBoundedGeometric;
            if (otherEx == null)
                return false;

            if (this.measurementDirection != otherEx.measurementDirection)
                return false;

            // object.Equals makes two null monikers compare equal.
            if (!object.Equals(this.boundedGeometricMoniker, otherEx.boundedGeometricMoniker))
                return false;

            return true;
        }
        /// <summary>
        /// A null moniker adds nothing to the hash, which then rests on the direction alone.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = this.measurementDirection.GetHashCode();

            if (this.boundedGeometricMoniker != null)
            {
                hashCode ^= this.boundedGeometricMoniker.GetHashCode();
            }

            return hashCode;
        }
        protected override StringFormat StringFormat
        {
            get
            {
                var sf = base.StringFormat;

                if (this.boundedGeometricMoniker != null)
                {
                    // The moniker property is left out when there is none.
                    sf.AddProperty("moniker", this.boundedGeometricMoniker);
                }
                sf.AddProperty("direction", measurementDirection);

                return sf;
            }
        }
        private IBoundedGeometric GetBoundedGeometric(IEvalContext context)
        {
            if (this.boundedGeometricMoniker == null)
                return null;

            return this.boundedGeometricMoniker.Resolve(context);
        }
        /// <summary>
        /// Null when the moniker is missing or unresolved, or when the geometric offers no bounded
        /// geometry with extreme points and span.
        /// </summary>
        private IBoundedSpatialWithExtremePointsAndSpan GetBoundedSpatial(IEvalContext context)
        {
            var boundedGeometric = this.GetBoundedGeometric(context);
            if (boundedGeometric == null)
                return null;

            IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
            if (boundedGeometric.TryGetBoundedGeometry(out boundedSpatial))
                return boundedSpatial;

            return null;
        }
        /// <summary>
        /// Matches the public four-argument overload below, so this returns the cached projected
        /// curve.
        /// </summary>
        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }
        /// <summary>
        /// maxPoint is the extreme toward the negative sizing direction and minPoint the extreme
        /// toward the positive one. Both are projected onto the plane, and the segment runs from
        /// max to min without the uDir alignment of the other overload.
        /// </summary>
        public static ITrimmedCurve GetExtremaProjectedGeometry(MeasurementDirection measurementDirection, IPlane plane, IBoundedSpatial boundedSpatial, BuildVersion.MajorReleaseVersions createdInVersion)
        {
            if (boundedSpatial == null)
                return null;

            Direction uDir, sizingDir, normal;
            if (!MeasurementDirectionHelper.TryGetMeasurementDirections(measurementDirection, plane,
                                                                        out uDir, out sizingDir, out normal))
                return null;

            Point3D maxPoint, minPoint;
            var behavior = ModelerBehaviorHelper.GetModelerBehavior(createdInVersion);
            // Releases before R170 pass the plane normal as the third query direction; later ones
            // pass a zero direction, and the behavior always comes from the created version.
            if (createdInVersion < BuildVersion.MajorReleaseVersions.R170)
            {
                if (!boundedSpatial.TryGetExtremePoint(uDir, -sizingDir, normal, behavior, out maxPoint))
                    return null;
                if (!boundedSpatial.TryGetExtremePoint(uDir, sizingDir, normal, behavior, out minPoint))
                    return null;
            }
            else
            {
                if (!boundedSpatial.TryGetExtremePoint(uDir, -sizingDir, Direction.Zero, behavior, out maxPoint))
                    return null;
                if (!boundedSpatial.TryGetExtremePoint(uDir, sizingDir, Direction.Zero, behavior, out minPoint))
                    return null;
            }
            maxPoint = plane.ProjectPoint(maxPoint).Point;
            minPoint = plane.ProjectPoint(minPoint).Point;

            if (maxPoint == minPoint)
                return TrimmedCurve.Create(new PointGeometryCurve(maxPoint));

            return new LineSegment(maxPoint, minPoint);
        }
        /// <summary>
        /// Same extremes as the overload above, queried on the geometric itself: before R170 with
        /// the fixed Version24 behavior, from R170 on without an explicit behavior.
        /// </summary>
        public static ITrimmedCurve GetExtremaProjectedGeometry(MeasurementDirection measurementDirection,
                                                                IPlane plane, 
                                                                IBoundedGeometric boundedGeometric, BuildVersion.MajorReleaseVersions createdInVersion)
        {
            if (boundedGeometric == null)
                return null;

            Direction uDir, sizingDir, normal;
            if (!MeasurementDirectionHelper.TryGetMeasurementDirections(measurementDirection, plane,
                                                                        out uDir, out sizingDir, out normal))
                return null;

            Point3D maxPoint, minPoint;
            if (createdInVersion < BuildVersion.MajorReleaseVersions.R170)
            {
                if (!boundedGeometric.TryGetExtremePoint(uDir, -sizingDir, normal, ModelerBehavior.Version24, out maxPoint))
                    return null;
                if (!boundedGeometric.TryGetExtremePoint(uDir, sizingDir, normal, ModelerBehavior.Version24, out minPoint))
                    return null;
            }
            else
            {
                if (!boundedGeometric.TryGetExtremePoint(uDir, -sizingDir, Direction.Zero, out maxPoint))
                    return null;
                if (!boundedGeometric.TryGetExtremePoint(uDir, sizingDir, Direction.Zero, out minPoint))
                    return null;
            }
            maxPoint = plane.ProjectPoint(maxPoint).Point;
            minPoint = plane.ProjectPoint(minPoint).Point;

            if (maxPoint == minPoint)
                return TrimmedCurve.Create(new PointGeometryCurve(maxPoint));

            // From R150 on both points are brought to the same uDir coordinate by moving the lower
            // one up; e.g. max at 5 and min at 2 moves min by 3 along uDir, so both end at 5.
            if (createdInVersion >= BuildVersion.MajorReleaseVersions.R150)
            {
                var maxProjectionAmount = Vector.Dot(uDir, maxPoint - Point3D.Origin);
                var minProjectionAmount = Vector.Dot(uDir, minPoint - Point3D.Origin);
                // Coordinates equal within the Accuracy tolerance are left unchanged.
                if (!Accuracy.EqualDoubles(maxProjectionAmount, minProjectionAmount))
                {
                    if (maxProjectionAmount > minProjectionAmount)
                        minPoint += (maxProjectionAmount - minProjectionAmount) * uDir;
                    else
                        maxPoint += (minProjectionAmount - maxProjectionAmount) * uDir;
                }
            }
            return new LineSegment(maxPoint, minPoint);
        }
        /// <summary>
        /// The provider resolves the geometric only when the base needs a fresh curve, and uses the
        /// created version so old objects keep their earlier extreme queries.
        /// </summary>
        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return this.GetProjectedGeometry(context, plane, forcePaperSpace, () => 
                { 
                    var boundedGeometric = this.GetBoundedGeometric(context);
                    if (boundedGeometric == null)
                        return null;

                    return GetExtremaProjectedGeometry((MeasurementDirection)this.measurementDirection, plane, boundedGeometric, CreatedInVersion); 
                });
        }


        #region IDerivedGeometry Members

        public IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return null;
        }

        #endregion
        #region IDerivedObject Members

        /// <summary>
        /// The base drops its cached curve when this returns null, i.e. when the geometric no
        /// longer resolves to bounded geometry.
        /// </summary>
        public object DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetBoundedSpatial(context);
        }

        /// <summary>
        /// Gives the one determinant whose update state the base snapshots and compares to keep its
        /// cache valid.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.boundedGeometricMoniker);
        }

        public bool IsDependentOn(IEvaluation eval)
        {
            if (this.boundedGeometricMoniker == null)
                return false;

            return this.boundedGeometricMoniker.ResolvesTo(eval);
        }

        #endregion
        #region IDerivedObject Members

        /// <summary>
        /// Valid only with a moniker that is resolvable in the given document.
        /// </summary>
        public bool IsValid(IDocument doc)
        {
            if (this.boundedGeometricMoniker == null)
                return false;

            return this.boundedGeometricMoniker.IsResolvable(doc, null);
        }

        #endregion
        #region ICreateRemappedCopy<IDerivedObject> Members

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry derivedCopy;
            var result = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out derivedCopy);

            copy = derivedCopy;
            return result;
        }
        /// <summary>
        /// Resolves in the old context, remaps the geometric, takes its moniker in the new context,
        /// and keeps this object's direction and version; any null step returns false with a null
        /// copy.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            if (this.boundedGeometricMoniker == null)
                return false;

            var boundedGeometric = this.boundedGeometricMoniker.Resolve(myOldContext);
            if (boundedGeometric == null)
                return false;

            var newBoundedGeometric = remapDelegate(boundedGeometric) as IBoundedGeometric;
            if (newBoundedGeometric == null)
                return false;

            copy = new ExtremePointOnBoundedGeometric(this, newBoundedGeometric.GetTargetMoniker(myNewContext));
            return true;
        }

        #endregion
        #region IDerivedOnPlane Members

        /// <summary>
        /// Heights are dot products with sizeDir of each extreme point's offset from the plane
        /// origin; the default height is the range's value at parameter 0.5.
        /// </summary>
        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane,
                                                        bool forcePaperSpace,
                                                        out Interval heightRange,
                                                        out double defaultHeight)
        {
            // A null context or plane fails through the helper, which also sets both out values.
            if (context == null || plane == null)
                return TryGetHelper.Failed(out heightRange, out defaultHeight);

            var planeOrigin = plane.Origin;
            Direction sizeDir, uDir, normal;
            if (!MeasurementDirectionHelper.TryGetMeasurementDirections(measurementDirection, plane, out uDir, out normal, out sizeDir))
                return TryGetHelper.Failed(out heightRange, out defaultHeight);

            var boundedSpatial = GetBoundedSpatial(context);
            if (boundedSpatial == null)
                return TryGetHelper.Failed(out heightRange, out defaultHeight);

            Point3D maxPoint, minPoint;
            if (
                boundedSpatial.TryGetExtremePoint(uDir, sizeDir, -normal, out maxPoint) &&
                boundedSpatial.TryGetExtremePoint(uDir, -sizeDir, normal, out minPoint))
            {
                var max = Vector.Dot(sizeDir, maxPoint - planeOrigin);
                var min = Vector.Dot(sizeDir, minPoint - planeOrigin);

                heightRange = Interval.CreatePositive(min, max);
                defaultHeight = heightRange[0.5];
                return true;
            }

            return TryGetHelper.Failed(out heightRange, out defaultHeight);
        }

        #endregion

        #region ICreateRemappedCopy<IDerivedObject> Members

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry derivedCopy;
            var result = this.TryCreateRemappedCopy(remapDelegate, out derivedCopy);

            copy = derivedCopy;
            return result;
        }
        /// <summary>
        /// The delegate gets the moniker even when it is null; unless it returns an IMoniker of
        /// IBoundedGeometric, the call fails with a null copy.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            var newBoundedGeometricMoniker = remapDelegate(this.boundedGeometricMoniker) as IMoniker<IBoundedGeometric>;
            if (newBoundedGeometricMoniker == null)
                return false;

            copy = new ExtremePointOnBoundedGeometric(this, newBoundedGeometricMoniker);
            return true;
        }

        #endregion
    }
}
