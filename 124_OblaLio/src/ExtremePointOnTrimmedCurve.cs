/*
 * Defines a derived geometry for the extreme point of another derived projected curve in a stored
 * measurement direction. On evaluation it projects the wrapped curve onto the given plane and
 * extends it (lines as they are, other curves over their full parameter range). It then asks
 * MeasurementDirectionHelper for the extreme point and returns that point as a point curve or as a
 * zero-width height range. No plane or context is stored, so each call decides them. Dependency,
 * validity and determinant queries all forward to the wrapped curve, and remapped copies rebuild
 * the object around a remapped wrapped curve with the same direction.
 */
using System;
using System.Collections.Generic;
using OblaLio.Xml.Serialization;
using OblaLio.Geometry;

namespace OblaLio {
    [Serializable]
    public class ExtremePointOnTrimmedCurve : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IHasProjectedExtremes {
        /// <summary>
        /// The direction in which the extreme is measured. Copies pass it on unchanged.
        /// </summary>
        private ExtensibleEnum<MeasurementDirection> measurementDirection;
        /// <summary>
        /// The source curve every evaluation and dependency query is delegated to.
        /// </summary>
        private IDerivedProjectedTrimmedCurve projectedTrimCurve;

        #region Copy methods

        /// <summary>
        /// The copy is a shallow clone, so it shares the wrapped curve and direction, and nothing
        /// is reversed.
        /// </summary>
        public IDerivedGeometry GetReversedCopy() {
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy() {
            return GetReversedCopy();
        }

        /// <summary>
        /// The context and predicate are ignored, and the result is the same shallow clone as the
        /// reversed copy.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate) {
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate) {
            return GetFrozenCopy(context, freezePredicate);
        }

        #endregion Copy methods

        /// <summary>
        /// Removing the original trim lets the extreme be found anywhere on the underlying curve,
        /// not only inside the trimmed part. A curve-less input gives null.
        /// </summary>
        public static ITrimmedCurve GetExtendedTrimmedCurve(ITrimmedCurve trimCurve) {
            var curve = trimCurve.Curve;
            if (curve == null) {
                return null;
            }
            if (curve is ILine) {
                // We can treat lines as infinite
                return trimCurve;
            }
            // Non-line curves are re-trimmed to their whole parameterization range.
            return TrimmedCurve.Create(curve, curve.Parameterization.Range);
        }

        /// <summary>
        /// Checks that the wrapped curve can be projected and extended on this plane now, with
        /// implicit spline projections allowed, before building the object. Otherwise it returns
        /// null.
        /// </summary>
        public static ExtremePointOnTrimmedCurve TryCreate(IDerivedProjectedTrimmedCurve projectedTrimCurve, MeasurementDirection measurementDirection, IPlane plane, IEvalContext context, bool forcePaperSpace) {
            var projectedCurve = projectedTrimCurve.GetProjectedGeometry(context, plane, true, forcePaperSpace);
            if (projectedCurve == null) {
                return null;
            }
            if (GetExtendedTrimmedCurve(projectedCurve) == null) {
                return null;
            }
            return new ExtremePointOnTrimmedCurve(projectedTrimCurve,measurementDirection);
        }

        /// <summary>
        /// Converts the plain enum to the ExtensibleEnum the field stores.
        /// </summary>
        public ExtremePointOnTrimmedCurve(IDerivedProjectedTrimmedCurve projectedTrimCurve, MeasurementDirection measurementDirection)
            : this(projectedTrimCurve, (ExtensibleEnum<MeasurementDirection>)measurementDirection) {
        }

        /// <summary>
        /// Shared by the public constructor and the remap methods, which already hold the
        /// ExtensibleEnum value.
        /// </summary>
        private ExtremePointOnTrimmedCurve(IDerivedProjectedTrimmedCurve projectedTrimCurve, ExtensibleEnum<MeasurementDirection> measurementDirection) {
            this.projectedTrimCurve = projectedTrimCurve;
            this.measurementDirection = measurementDirection;
        }

        protected ExtremePointOnTrimmedCurve() {
        }

        /// <summary>
        /// Projects, extends and then searches for the extreme. doProject is passed to the extreme
        /// search, and any failing step gives null.
        /// </summary>
        private Point3D? GetPoint(IEvalContext context, IPlane plane, bool doProject, bool implicitSplineProjections, bool forcePaperSpace) {
            var projectedCurve = projectedTrimCurve.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
            if (projectedCurve == null) {
                return null;
            }
            projectedCurve = GetExtendedTrimmedCurve(projectedCurve);
            if (projectedCurve == null) {
                return null;
            }
            Point3D answerPoint;
            if (MeasurementDirectionHelper.TryGetProjectedExtreme(this.measurementDirection, plane, projectedCurve, doProject, out answerPoint)) {
                return answerPoint;
            }
            return null;
        }

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace) {
            return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace) {
            // The lambda turns the extreme point into a degenerate point curve, or gives null when
            // no extreme is found.
            return GetProjectedGeometry(context, plane, forcePaperSpace, () => {
                Point3D? point = GetPoint(context, plane, true, implicitSplineProjections, forcePaperSpace);
                if (point == null) {
                    return null;
                }
                return TrimmedCurve.Create(new PointGeometryCurve(point.Value));
            });
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight) {
            heightRange = Interval.Empty;
            defaultHeight = 0.0;
            // Uses the extreme without projecting it and disallows spline projections, so only
            // analytic projections of the wrapped curve yield a height.
            Point3D? point = GetPoint(context, plane, false, false, forcePaperSpace);
            if (point == null) {
                return false;
            }

            // A single point gives a zero-width range whose value is also the default height.
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(point.Value, plane, out heightRange, out defaultHeight);
        }

        public IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace) {
            // The derived geometry is that of the wrapped curve, not the extreme point.
            return projectedTrimCurve.GetDerivedGeometry(context, forcePaperSpace);
        }

        protected override bool EqualData(IDerivedGeometry other) {
            ExtremePointOnTrimmedCurve otherPoint = other as ExtremePointOnTrimmedCurve;
            if (otherPoint == null) {
                return false;
            }
            // Two instances match only when their wrapped curves are equal and their measurement
            // directions are the same.
            return this.projectedTrimCurve.Equals((IDerivedGeometry)otherPoint.projectedTrimCurve)
                && this.measurementDirection == otherPoint.measurementDirection;
        }

        public object DerivedObject(IEvalContext context, bool forcePaperSpace) {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        public ICollection<IEvaluation> Determinants(IEvalContext context) {
            return projectedTrimCurve.Determinants(context);
        }

        public bool IsDependentOn(IEvaluation eval) {
            return projectedTrimCurve.IsDependentOn(eval);
        }

        public bool IsValid(IDocument doc) {
            return projectedTrimCurve.IsValid(doc);
        }

        /// <summary>
        /// Adapts the IDerivedGeometry overload to the IDerivedObject out type.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy) {
            IDerivedGeometry gc;
            bool success = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out gc);
            copy = gc;
            return success;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy) {
            copy = null;
            if (projectedTrimCurve == null) {
                return false;
            }
            IDerivedGeometry gcProjectedTrimmedCurve;
            // A failed remap of the wrapped curve fails the whole copy.
            if (!projectedTrimCurve.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out gcProjectedTrimmedCurve)) {
                return false;
            }

            // The remapped curve must still be a projected trimmed curve, because the new instance
            // can only wrap one.
            IDerivedProjectedTrimmedCurve gcProjectedCurve = gcProjectedTrimmedCurve as IDerivedProjectedTrimmedCurve;
            if (gcProjectedCurve == null) {
                return false;
            }
            // The measurement direction is carried over unchanged, and the private constructor
            // avoids converting it again.
            copy = new ExtremePointOnTrimmedCurve(gcProjectedCurve, measurementDirection);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy) {
            IDerivedGeometry gc;
            bool success = TryCreateRemappedCopy(remapDelegate, out gc);
            copy = gc;
            return success;
        }

        /// <summary>
        /// Same as the context-based remap, but the wrapped curve is remapped through a moniker
        /// delegate.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy) {
            copy = null;
            IDerivedGeometry gcProjectedTrimmedCurve;
            if (!projectedTrimCurve.TryCreateRemappedCopy(remapDelegate, out gcProjectedTrimmedCurve)) {
                return false;
            }
            IDerivedProjectedTrimmedCurve gcProjectedCurve = gcProjectedTrimmedCurve as IDerivedProjectedTrimmedCurve;
            if (gcProjectedCurve == null) {
                return false;
            }
            copy = new ExtremePointOnTrimmedCurve(gcProjectedCurve, measurementDirection);
            return true;
        }
    }
}
