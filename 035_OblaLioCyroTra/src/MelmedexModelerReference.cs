/*
 * Base class for modeler references that hold a COM reference and, optionally, the model-manager
 * API reference it came from. FamilyType and FamilyId read straight from the COM reference.
 * Derived classes can set either reference through the protected properties. The nested comparer
 * defines equality through the COM reference's own IsEqual.
 */
using OblaLio.ElroNia;
using System.Collections.Generic;

namespace OblaLio.CyroTra
{
    public abstract class MelmedexModelerReference : IMelmedexModelerReference
    {
        private WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM _modelerReference;
        private Melmedex.Modeling.ModelManager.IMelmedexModelReference _modelReferenceAPI;

        internal MelmedexModelerReference()
        {
            _modelerReference = null;
            _modelReferenceAPI = null;
        }
        /// <summary>
        /// This constructor leaves the API reference null, so RawAPIReference is set only by the
        /// API-based constructor or a derived class.
        /// </summary>
        internal MelmedexModelerReference(WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM rawModelerReference)
        {
            _modelerReference = rawModelerReference;
        }
        internal MelmedexModelerReference(Melmedex.Modeling.ModelManager.IMelmedexModelReference rawModelerReferenceAPI)
        {
            _modelReferenceAPI = rawModelerReferenceAPI;
            // The API reference must be the concrete MelmedexModelReference; its
            // RawModelerReference becomes the COM reference.
            _modelerReference = (rawModelerReferenceAPI as Melmedex.Modeling.ModelManager.MelmedexModelReference).RawModelerReference;
        }

        /// <summary>
        /// Both properties dereference the COM reference, so an instance built with the
        /// parameterless constructor throws here until RawCOMReference is assigned.
        /// </summary>
        public FamilyType FamilyType { get { return (FamilyType)_modelerReference.FamilyType; } }
        public uint FamilyId { get { return _modelerReference.FamilyId; } }

        protected WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM RawCOMReference
        {
            get { return _modelerReference; }
            set { _modelerReference = value; }
        }
        protected Melmedex.Modeling.ModelManager.IMelmedexModelReference RawAPIReference
        {
            get { return _modelReferenceAPI; }
            set { _modelReferenceAPI = value; }
        }

        internal class MelmedexModelerReferenceComparator : IEqualityComparer<MelmedexModelerReference>
        {
            public bool Equals(MelmedexModelerReference x, MelmedexModelerReference y)
            {
                if (x == null && y == null)
                    return true;
                if (x == null || y == null)
                    return false;
                // Two nulls are equal and one null is unequal. Otherwise the COM IsEqual decides,
                // which needs both COM references set.
                return x.RawCOMReference.IsEqual(y.RawCOMReference);
            }

            public int GetHashCode(MelmedexModelerReference obj)
            {
                return obj.GetHashCode();
            }
        }
    }
}
