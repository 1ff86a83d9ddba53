/*
 * Wraps a COM external-colour attribute query behind the ElroNia interface. The constructor takes
 * the COM object from another instance of this concrete class, so all such instances share one COM
 * query. Each method unwraps a topology reference to its COM reference and delegates to the COM
 * query.
 */
using Melmedex.Modeling.ModelManager;
using RawColorAttr = WelsaFen.Engine.COM.IAnsExtColorAttributeQueryCOM;

namespace OblaLio.CyroTra
{
    public class MelmedexExtColorAttributeQuery : OblaLio.ElroNia.IMelmedexExtColorAttributeQuery
    {
        /// <summary>
        /// The COM query this query wraps (another query of this kind takes it from this one).
        /// </summary>
        internal RawColorAttr RawExtColorAttributeQuery
        {
            get { return _extColorAttributeQueryCOM; }
        }

        private RawColorAttr _extColorAttributeQueryCOM;
	    private OblaLio.ElroNia.ICyroTraQuery _modelManagerQuery;
        /// <summary>
        /// namedSelectionQuery must be a MelmedexExtColorAttributeQuery. Any other implementation
        /// makes the cast null, and reading its property then throws.
        /// </summary>
        public MelmedexExtColorAttributeQuery(OblaLio.ElroNia.IMelmedexExtColorAttributeQuery namedSelectionQuery, OblaLio.ElroNia.ICyroTraQuery modelManagerQuery)
        {
            OblaLio.CyroTra.MelmedexExtColorAttributeQuery apiExtColorAttrQuery = namedSelectionQuery as OblaLio.CyroTra.MelmedexExtColorAttributeQuery;
            _extColorAttributeQueryCOM = apiExtColorAttrQuery.RawExtColorAttributeQuery;
            _modelManagerQuery = modelManagerQuery;
        }

        public bool HasExtColorAttributeAttached(OblaLio.ElroNia.ComponentReferences.IMelmedexTopologyReference topologyReference)
        {
            WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM rawTopologyReference = null;
            // A reference that is not the concrete MelmedexTopologyReference is passed to COM as
            // null.
            var adsAPITopologyReference = topologyReference as OblaLio.CyroTra.ComponentReferences.MelmedexTopologyReference;
            if (adsAPITopologyReference != null)
                rawTopologyReference = adsAPITopologyReference.TopologyReferenceCOM;

            // The COM call returns an integer; zero means no colour and any other value means a
            // colour is assigned.
            if (_extColorAttributeQueryCOM.HasExtColorAssigned(rawTopologyReference) == 0)
                return false;
            return true;
        }

        public void GetExtColorAttribute(OblaLio.ElroNia.ComponentReferences.IMelmedexTopologyReference topologyReference, out byte red, out byte green, out byte blue)
        {
            WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM rawTopologyReference = null;
            var adsAPITopologyReference = topologyReference as OblaLio.CyroTra.ComponentReferences.MelmedexTopologyReference;
            if (adsAPITopologyReference != null)
                rawTopologyReference = adsAPITopologyReference.TopologyReferenceCOM;
            string attrName;
            // The COM call also returns the attribute name, which is discarded; only the three
            // colour channels reach the caller.
            _extColorAttributeQueryCOM.GetColor(rawTopologyReference, out attrName, out red, out green, out blue);
        }
    }
}
