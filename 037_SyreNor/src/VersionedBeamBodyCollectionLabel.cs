/*
 * Labels a collection of beams by the one whose moniker text sorts first, and chooses between a
 * legacy text and the plain SimpleLabel text from the saved assembly version and build values.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using System.Linq;
using System.Collections.Generic;

namespace SyreNor
{
    internal class VersionedBeamBodyCollectionLabel : SimpleLabel
    {
        private readonly int _assemblySavedVersion;
        private readonly int _assemblySavedBuildDate;
        private IDictionary<Edge, IBeam> _edgeToBeamOccs;

        public VersionedBeamBodyCollectionLabel(IDictionary<Edge, IBeam> edgeToBeamOccs, string prefix, int assemblySavedVersion, int assemblySavedBuildDate)
            : base((IDocObject)null, prefix, 0)
        {
            this._assemblySavedVersion = assemblySavedVersion;
            this._assemblySavedBuildDate = assemblySavedBuildDate;
            _edgeToBeamOccs = edgeToBeamOccs;

            // First throws InvalidOperationException for an empty dictionary; the equality
            // inherited from SimpleLabel compares only this chosen beam and index 0.
            DocObjectOrProcessingBodyOrTopology = _edgeToBeamOccs.Values.OrderBy(x => ((object)x.Moniker).ToString()).First();
        }

        public override string ToString()
        {
            // Either value below its threshold gives the legacy text: the prefix, the dictionary's
            // last beam, the marker, the prefix again, then the chosen beam.
            if (_assemblySavedVersion < 202 || _assemblySavedBuildDate < 20200130)
            {
                IBeam occurrence = _edgeToBeamOccs.Last().Value;
                return TopologyLabel.JoinString(Prefix, occurrence, "@#$%=", Prefix, DocObjectOrProcessingBodyOrTopology);
            }

            return TopologyLabel.JoinString(Prefix, DocObjectOrProcessingBodyOrTopology);
        }

    }
}
