/*
 * Wraps a fixed IPlane as derived planar geometry that depends on no evaluation. Every geometry
 * query returns the stored plane and ignores the context and paper-space flags, and Determinants
 * is always empty. Remapped copies are new FreePlane objects built on the same plane, while frozen
 * and reversed copies are memberwise clones that share it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Xml.Serialization;
using OblaLio.Collections;

using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    // This allows FreePlane's live away from a substrate
    [Serializable]
    public class FreePlane : DerivedGeometryBase, IDerivedPlanarGeometry
    {
        /// <summary>
        /// The public constructor sets this and rejects null. The protected constructor leaves it
        /// null, and IsValid then reports false.
        /// </summary>
        private IPlane plane;

        #region IDerivedGeometry Members

        /// <summary>
        /// A shallow clone: the copy refers to the same plane object, and the plane's orientation
        /// is not changed.
        /// </summary>
        public new IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)MemberwiseClone();
        }

#pragma warning disable 0109, 473
        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }
#pragma warning restore 0109, 473

        /// <summary>
        /// context and freezePredicate are not used, because a FreePlane has nothing to evaluate.
        /// </summary>
        public new IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)MemberwiseClone();
        }

#pragma warning disable 0109,473
        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }
#pragma warning restore 0109,473

        #endregion
        public FreePlane(IPlane plane)
        {
            Argument.IsNotNull("null plane", plane);
            this.plane = plane;
        }

        protected FreePlane() { }

        #region IDerivedPlanarGeometry Members

        public IPlane GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.plane;
        }

        #endregion

        #region IDerivedObject Members
        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }
        #endregion

        #region IHasDeterminants Members

        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Validity rests only on the plane being present. The document is not consulted.
        /// </summary>
        public bool IsValid(IDocument doc)
        {
            // Any free plane is valid, because it cannot change.
            return this.plane != null;
        }

        public bool IsDependentOn(IEvaluation eval)
        {
            // A FreePlane does not depend on anything
            return false;
        }

        #endregion

        #region IDerivedGeometry Members

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Compares the planes with the plane's own Equals. This.plane must be non-null, since
        /// Equals is called on it.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            var otherT = other as FreePlane;
            if (otherT == null)
                return false;

            return this.plane.Equals(otherT.plane);
        }

        #endregion

        #region ICopyRemappable<IDerivedObject> Members


        /// <summary>
        /// Forwards to the IDerivedGeometry overload and passes its result up as an IDerivedObject.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry result;
            bool success = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out result);
            copy = result;
            return success;
        }

          /// <summary>
          /// remapDelegate is never called, because a FreePlane refers to no evaluations. Remapping
          /// therefore always succeeds with a new wrapper around the same plane.
          /// </summary>
          public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            FreePlane _copy = new FreePlane(this.plane);
            copy = _copy;
            return true;

        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry result;
            bool success = this.TryCreateRemappedCopy(remapDelegate, out result);
            copy = result;
            return success;
        }

        /// <summary>
        /// As in the other remap overload, the delegate is not used, and the result is always true
        /// with a new FreePlane on the same plane.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            FreePlane _copy = new FreePlane(this.plane);
            copy = _copy;
            return true;
        }
        #endregion
    }
}
