/*
 * Holds the result of snapping to an existing curve while a transient curve is being created: the
 * curve hit, the snap point, the transient curve and the constraint type. The constructor sets
 * OnCurveCreate to true and OnDrag and LineFromCenter to false. After construction only
 * ExistingCurve and LineFromCenter can change. Equals checks the flags first, then the
 * reference-typed members. GetHashCode throws, so instances cannot be used as keys in hashed
 * collections.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    public class DCMSnapInstanceOnCurveCreation : IDCMSnapInstance
    {
        #region Public interface

        /// <summary>
        /// Settable, unlike the other snap properties, so replacing the curve after construction
        /// changes the outcome of Equals.
        /// </summary>
        [DCMPublicForUI]
        public IHasCurveProxy ExistingCurve { get; set; }
        [DCMPublicForUI]
        public Point3D? SnapLocation { get; }
        [DCMPublicForUI]
        public ITrimmedCurve TransientCurve { get; }
        [DCMPublicForUI]
        public DCMSnapInstanceType Constraint { get; }
        [DCMPublicForUI]
        public bool OnDrag { get; }
        [DCMPublicForUI]
        public bool OnCurveCreate { get; }

        public bool LineFromCenter { get; set; }

        #endregion


        //Member varibles are defined by the public interface (properties)
        #region Constructor

        //OnCreate snap: snaps to an existing curve when creating a transient curve
        public DCMSnapInstanceOnCurveCreation(
            IHasCurveProxy existingCurve,
            Point3D? snapLocation,
            ITrimmedCurve transientCurve,
            DCMSnapInstanceType constraint)
        {
            this.ExistingCurve = existingCurve;

            this.SnapLocation = snapLocation;
            this.TransientCurve = transientCurve;
            this.Constraint = constraint;
            this.LineFromCenter = false;
            this.OnDrag = false;
            this.OnCurveCreate = true;
        }
        #endregion


        public override bool Equals(object obj)
        {
            DCMSnapInstanceOnCurveCreation ci = obj as DCMSnapInstanceOnCurveCreation;
            
            // If obj is null or of another type, the as-cast gives null and the method returns
            // false here, before any member of ci is read.
            bool valueTypesAreTheSame = ci != null && ci.Constraint == Constraint && ci.OnCurveCreate == OnCurveCreate && ci.OnDrag == OnDrag && ci.LineFromCenter == LineFromCenter;
            if (!valueTypesAreTheSame)
            {
                return false;
            }

            // If both existing curves are mesh section curves, they are compared by their proxy
            // trimmed-curve geometry instead of Equals. If only one of them is, neither curve
            // clause rejects, so the curves do not affect the result.
            bool referenceTypesAreTheSame =
                (SnapLocation != null ? SnapLocation.Equals(ci.SnapLocation) : ci.SnapLocation == null) &&
                (ExistingCurve is IMeshSectionCurve || ci.ExistingCurve is IMeshSectionCurve || (ExistingCurve?.Equals(ci.ExistingCurve) ?? ci.ExistingCurve == null)) &&
                (!(ExistingCurve is IMeshSectionCurve) || !(ci.ExistingCurve is IMeshSectionCurve) || TrimmedCurve.AreEqual(ExistingCurve.ProxyTrimmedCurve, ci.ExistingCurve.ProxyTrimmedCurve)) &&
                (TransientCurve != null ? TransientCurve.Equals(ci.TransientCurve) : ci.TransientCurve == null);

            return referenceTypesAreTheSame;
        }

        public override int GetHashCode()
        {
            throw new InvalidOperationException(); // Don't need this and don't want to have to generate it.
        }
    }
}
