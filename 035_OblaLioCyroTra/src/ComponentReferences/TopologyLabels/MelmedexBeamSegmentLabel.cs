/*
 * Labels a beam segment by its moniker. Storage, resolution, hashing and persistence come from
 * MelmedexMonikerLabel; only the label type and the reference string change.
 */
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Modeler;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public class MelmedexBeamSegmentLabel : MelmedexMonikerLabel
    {
        #region Constructor
        internal MelmedexBeamSegmentLabel()
        {
        }

        public MelmedexBeamSegmentLabel(ISegment segment)
            : base(segment.Moniker)
        {
        }
        #endregion Constructor

        #region IMelmedexTopologyLabel Implementation
        public override eTopologyLabelType TopologyLabelType
        {
            get { return eTopologyLabelType.BeamSegmentLabel; }
        }

        public override string GetReferenceString()
        {
            // The "BE" prefix sets this reference string apart from a plain moniker label on the
            // same moniker. The inherited hash is based on the moniker string alone.
            return "BE" + base.GetReferenceString();
        }
        #endregion IMelmedexTopologyLabel Implementation
    }
}
