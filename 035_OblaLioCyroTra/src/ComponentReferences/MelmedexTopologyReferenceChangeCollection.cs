/*
 * Holds three collections of topology references (created, modified and deleted), each exposed
 * both as managed interfaces and as a COM collection. Each COM getter builds a new COM collection
 * from the TopologyReferenceCOM of every concrete reference. Because the returned collection is
 * new, edits made to it do not reach the managed collection. Each COM setter replaces the managed
 * collection with fresh wrappers that are bound to the query given at construction.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace OblaLio.CyroTra.ComponentReferences
{
    public class MelmedexTopologyReferenceChangeCollection :  OblaLio.ElroNia.SupplementalDataReferences.IMelmedexTopologyReferenceChangeCollection
    {
        /// <summary>
        /// Passed to every wrapper that the COM setters create.
        /// </summary>
        private OblaLio.ElroNia.ICyroTraQuery _modelManagerQuery;
        public MelmedexTopologyReferenceChangeCollection(OblaLio.ElroNia.ICyroTraQuery modelManagerQuery)
        {
            // All three collections start empty rather than null.
            CreatedReferences = new Collection<OblaLio.ElroNia.ComponentReferences.IMelmedexTopologyReference>();
            ModifiedReferences = new Collection<OblaLio.ElroNia.ComponentReferences.IMelmedexTopologyReference>();
            DeletedReferences = new Collection<OblaLio.ElroNia.ComponentReferences.IMelmedexTopologyReference>();
            _modelManagerQuery = modelManagerQuery;
        }


        public ICollection<OblaLio.ElroNia.ComponentReferences.IMelmedexTopologyReference> CreatedReferences { get; set; }
        public ICollection<OblaLio.ElroNia.ComponentReferences.IMelmedexTopologyReference> ModifiedReferences { get; set; }
        public ICollection<OblaLio.ElroNia.ComponentReferences.IMelmedexTopologyReference> DeletedReferences { get; set; }
        /// <summary>
        /// Each read converts the whole collection again. Each write replaces CreatedReferences
        /// with a new collection object.
        /// </summary>
        public WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM CreatedReferencesCOM
        {
            get
            {
                return ConvertTopoRefCollectionToCOMCollection(CreatedReferences);
            }
            set  {
                CreatedReferences = ConvertCOMCollectionToTopoRefCollection(value);
            }
        } 
        public WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM ModifiedReferencesCOM
        {
            get
            {
                return ConvertTopoRefCollectionToCOMCollection(ModifiedReferences);
            }
            set
            {
                ModifiedReferences = ConvertCOMCollectionToTopoRefCollection(value);
            }
        }
        public WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM DeletedReferencesCOM
        {
            get
            {
                return ConvertTopoRefCollectionToCOMCollection(DeletedReferences);
            }
            set
            {
                DeletedReferences = ConvertCOMCollectionToTopoRefCollection(value);
            }
        }

        /// <summary>
        /// Every item must be an MelmedexTopologyReference, otherwise the cast yields null and reading
        /// TopologyReferenceCOM throws NullReferenceException.
        /// </summary>
        private WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM ConvertTopoRefCollectionToCOMCollection(IEnumerable<OblaLio.ElroNia.ComponentReferences.IMelmedexTopologyReference> toppRefsColl)
        {
            WelsaFen.ReferenceManager.COM.AnsModelerReferenceCOMColl coll = new WelsaFen.ReferenceManager.COM.AnsModelerReferenceCOMColl();
            foreach (var topoRef in toppRefsColl)
            {
                coll.Add((topoRef as OblaLio.CyroTra.ComponentReferences.MelmedexTopologyReference).TopologyReferenceCOM);
            }
            return coll;
        }
        /// <summary>
        /// COM items are read by zero-based index up to Count, and each is wrapped in a new
        /// MelmedexTopologyReference bound to the stored query.
        /// </summary>
        private ICollection<OblaLio.ElroNia.ComponentReferences.IMelmedexTopologyReference> ConvertCOMCollectionToTopoRefCollection(WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM topoRefCOMCollection)
        {
            var coll = new Collection<OblaLio.ElroNia.ComponentReferences.IMelmedexTopologyReference>();
            // COM indices run from 0 to Count - 1 as unsigned values, and Count is read again on
            // every pass.
            for (uint i = 0; i<topoRefCOMCollection.Count; i++)
            {
                var markTopoRef = new MelmedexTopologyReference(_modelManagerQuery, topoRefCOMCollection.get_Item(i));
                coll.Add(markTopoRef);
            }
            return coll;
        }

    }
}
