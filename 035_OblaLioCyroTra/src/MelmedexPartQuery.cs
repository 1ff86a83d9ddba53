/*
 * Answers part questions for part references. Ids and bodies come from a raw COM part query taken
 * from the MelmedexPartQuery given at construction, while suppression and parent lookup go through
 * the component query of the shared ICyroTraQuery. Bodies arrive as a COM collection and are
 * rewrapped one by one as topology references bound to that same shared query.
 */
using WelsaFen.ReferenceManager.COM;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using System.Collections.Generic;
using System.Collections;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra;

namespace OblaLio.CyroTra
{
    public class MelmedexPartQuery : OblaLio.ElroNia.IMelmedexPartQuery
    {
        private OblaLio.ElroNia.IMelmedexPartQuery _partQuery;
        /// <summary>
        /// The COM query this query wraps (another query of this kind takes it from this one).
        /// </summary>
        internal WelsaFen.Engine.COM.IAnsPartQueryCOM RawPartQuery
        {
            get { return _partQueryCOM; }
        }

        private WelsaFen.Engine.COM.IAnsPartQueryCOM _partQueryCOM;
        private readonly ICyroTraQuery _modelManagerQuery;

        public MelmedexPartQuery(OblaLio.ElroNia.IMelmedexPartQuery partQuery, ICyroTraQuery modelManagerQuery)
        {
            _partQuery = partQuery;
            _modelManagerQuery = modelManagerQuery;

            // The given query must be a MelmedexPartQuery; otherwise the cast yields null and
            // reading RawPartQuery throws.
            OblaLio.CyroTra.MelmedexPartQuery melmedexPartQuery = partQuery as OblaLio.CyroTra.MelmedexPartQuery;         
            _partQueryCOM = melmedexPartQuery.RawPartQuery;
        }

        public uint GetPartId(IMelmedexPartReference partReference)
        {
            // Zero is returned both for a reference that is not a MelmedexPartReference and for
            // one with no COM part, so callers get 0 rather than an exception in either case.
            var partReferenceImpl = partReference as MelmedexPartReference;
            if (partReferenceImpl == null)
            {
                return 0;
            }

            IMelvirenModelerReferenceCOM partReferenceCOM = partReferenceImpl.PartCOM;
            if (partReferenceCOM == null)
            {
                return 0;
            }

            return (uint)_partQueryCOM.GetPartId(partReferenceCOM);          
        }

        public bool IsPartSuppressed(IMelmedexPartReference partReference)
        {           
            // Suppression is read from the component state, not from the COM part query: a part
            // counts as suppressed only when its state equals kEntityStateSuppressed, and any
            // other state gives false.
            bool retVal = _modelManagerQuery.ComponentQuery.GetComponentState(partReference) ==
                Melmedex.Common.Interop.DSPartMgrTypes.eEntityState.kEntityStateSuppressed;

            return retVal;
        }

        public IMelmedexAssemblyReference GetParentAssemblyReference(IMelmedexPartReference partReference)
        {
            IMelmedexAssemblyReference parentComponentReference = _modelManagerQuery.ComponentQuery.GetParentReference(partReference);
            return parentComponentReference;
        }

        public ICollection<IMelmedexTopologyReference> GetBodiesInPart(IMelmedexPartReference partReference)
        {
            MelmedexPartReference input = partReference as MelmedexPartReference;

            // An unknown reference type, or a reference without a COM part, yields a new empty
            // list rather than null, so callers can enumerate the result without a null check.
            if (input == null)
            {
                return new List<IMelmedexTopologyReference>();
            }

            WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM rawModelerReference = input.PartCOM;

            if (rawModelerReference == null)
            {
                return new List<IMelmedexTopologyReference>();
            }

            WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM nativeRawComponentReferences = _partQueryCOM.GetBodies(rawModelerReference);

            ICollection<IMelmedexTopologyReference> convertedComponentReferences = ConvertModelerReferenceCollToCollection(nativeRawComponentReferences);

            return convertedComponentReferences;
        }

        /// <summary>
        /// Walks the COM collection by index from 0 to Count - 1 and wraps each item as a
        /// MelmedexTopologyReference; a Count of 0 gives an empty list. For example, a part with
        /// three bodies gives three topology references in the COM collection's order.
        /// </summary>
        private ICollection<IMelmedexTopologyReference> ConvertModelerReferenceCollToCollection(WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM rawModelerReferenceCollection)
        {
            List<IMelmedexTopologyReference> componentReferenceCollection = new List<IMelmedexTopologyReference>();

            uint count = rawModelerReferenceCollection.Count;

            for (uint i = 0; i < count; ++i)
            {
                WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM asdfas = rawModelerReferenceCollection.get_Item(i);
                componentReferenceCollection.Add(new MelmedexTopologyReference(_modelManagerQuery, asdfas));

            }

            return componentReferenceCollection;
        }
    }
}
