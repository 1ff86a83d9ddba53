/*
 * Labels a design body with text that depends on the saved assembly version and build values, and
 * treats bodies that share a master as the same label.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;

namespace SyreNor
{
    internal class VersionedStandardBodyLabel : SimpleLabel
    {
        private readonly int _assemblySavedVersion;
        private readonly int _assemblySavedBuildDate;

        public VersionedStandardBodyLabel(IDesignBody designBody, int index, int assemblySavedVersion, int assemblySavedBuildDate)
            : base(designBody, index)
        {
            this._assemblySavedVersion = assemblySavedVersion;
            this._assemblySavedBuildDate = assemblySavedBuildDate;

            DocObjectOrProcessingBodyOrTopology = designBody;
        }

        public override string ToString()
        {
            // Older saves name the body's master in place of the prefix: with index 3 the text is
            // 3, master, marker, 3, body, and with index 0 the index parts are left out; newer
            // saves use the prefix, as SimpleLabel does.
            if (_assemblySavedVersion < 180 || _assemblySavedBuildDate < 20160912)
            {
                IDesignBody designBody = DocObjectOrProcessingBodyOrTopology as IDesignBody;
                if (Index == 0)
                {
                    return TopologyLabel.JoinString(designBody.Master, "@#$%=", DocObjectOrProcessingBodyOrTopology);
                }

                return TopologyLabel.JoinString(Index, designBody.Master, "@#$%=", Index, DocObjectOrProcessingBodyOrTopology);
            }

            if (Index == 0)
            {
                return TopologyLabel.JoinString(Prefix, DocObjectOrProcessingBodyOrTopology);
            }

            return TopologyLabel.JoinString(Index, Prefix, DocObjectOrProcessingBodyOrTopology);
        }

        public override bool Equals(object obj)
        {
            VersionedStandardBodyLabel label = obj as VersionedStandardBodyLabel;
            if (label == null)
            {
                return false;
            }
            IDesignBody thisLabel = label.DocObjectOrProcessingBodyOrTopology as IDesignBody;
            IDesignBody thisObject = DocObjectOrProcessingBodyOrTopology as IDesignBody;

            // Unlike SimpleLabel, two occurrences of one master with the same index are equal; the
            // cast assumes that both labels hold design bodies.
            return thisLabel.Master == thisObject.Master && label.Index == this.Index;
        }

        public override int GetHashCode()
        {
            // Hashes the master's moniker, so labels that are equal by master get the same hash.
            return ((object)(DocObjectOrProcessingBodyOrTopology as IDesignBody).Master.Moniker).GetHashCode() ^ Index.GetHashCode();
        }
    }
}
