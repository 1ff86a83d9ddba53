/*
 * Builds ElroNia reference wrappers around COM modeler references, each bound to the given
 * ICyroTraQuery. Component references are chosen by the COM family type, and a COM collection can
 * be converted item by item into such component references.
 */
using Melmedex.Common.Interop.DSPartMgrTypes;
using WelsaFen.ReferenceManager.COM;
using OblaLio.ElroNia;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.SupplementalDataProcessing;
using System.Collections.Generic;

namespace OblaLio.CyroTra
{
    public static class MelmedexReferenceManagerFactory
    {
        public static IMelmedexAssemblyReference CreateAssemblyReference(ICyroTraQuery modelManagerQuery, IMelvirenModelerReferenceCOM reference)
        {
            return new MelmedexAssemblyReference(modelManagerQuery, reference);
        }

        public static IMelmedexPartReference CreatePartReference(ICyroTraQuery modelManagerQuery, IMelvirenModelerReferenceCOM reference)
        {
            return new MelmedexPartReference(modelManagerQuery, reference);
        }

        public static IMelmedexComponentReference CreateComponentReference(ICyroTraQuery modelManagerQuery, IMelvirenModelerReferenceCOM reference)
        {
            // Only FAMILY_PART and FAMILY_ASSEMBLY map to a wrapper; any other family gives null
            // rather than an exception.
            switch (reference.FamilyType)
            {
                case WelsaFen.ReferenceManager.melvirenFamilyType.FAMILY_PART:
                    return CreatePartReference(modelManagerQuery, reference);
                case WelsaFen.ReferenceManager.melvirenFamilyType.FAMILY_ASSEMBLY:
                    return CreateAssemblyReference(modelManagerQuery, reference);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Items are read by index from 0 to Count - 1 and each goes through
        /// CreateComponentReference, so an item of another family adds a null entry. For example, a
        /// collection of a part, a face and an assembly gives three entries, with the middle one
        /// null.
        /// </summary>
        public static ICollection<IMelmedexComponentReference> ConvertToComponentReferenceCollection(ICyroTraQuery modelManagerQuery, IMelvirenModelerReferenceCollCOM rawReferenceCollection)
        {
            List<IMelmedexComponentReference> componentReferenceCollection = new List<IMelmedexComponentReference>();

            uint count = rawReferenceCollection.Count;

            for (uint i = 0; i < count; ++i)
            {
                IMelvirenModelerReferenceCOM asdfas = rawReferenceCollection.get_Item(i);
                componentReferenceCollection.Add(CreateComponentReference(modelManagerQuery, asdfas));

            }

            return componentReferenceCollection;
        }
    }
}
