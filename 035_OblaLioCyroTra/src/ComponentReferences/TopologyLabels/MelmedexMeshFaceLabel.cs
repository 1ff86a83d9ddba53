/*
 * Identifies a face of a mesh body by text alone: the mesh moniker's string, a selection
 * identifier from the caller and a fixed suffix. No moniker is kept, so the label is not
 * resolvable, never reports deletion and returns null from GetMoniker. Save and Load carry only a
 * version number and the label.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.IO;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public class MelmedexMeshFaceLabel : MelmedexTopologyLabel
    {
        #region Data Members
        private string _label;
        private const int CURRENTVERSION = 1;
        #endregion Data Members

        #region Constructor
        internal MelmedexMeshFaceLabel()
        {
        }

        public MelmedexMeshFaceLabel(IMesh meshBody, string selectionIdentifier)
        {
            IMoniker<IMesh> monicker=meshBody.Moniker;
            // Example: a mesh moniker shown as "M1" with the identifier "#12" gives
            // "M1#12:MESHFACE"; the parts are joined with no separator.
            _label = monicker.ToString() + selectionIdentifier + ":MESHFACE";
        }
        #endregion Constructor

        #region IMelmedexTopologyLabel Implementation
        public override eTopologyLabelType TopologyLabelType
        {
            get { return eTopologyLabelType.MeshFaceLabel; }
        }

        public override bool IsResolveable
        {
            get { return false; }
        }

        public override string GetReferenceString()
        {
            return _label;
        }

        public override int GetHashCode()
        {
            return _label.GetHashCode();
        }

        public override bool IsEntityDeleted(ICyroTra modelManager)
        {
            return false;
        }

        public override IMoniker GetMoniker(ICyroTra modelManager)
        {
            return null;
        }

        public override void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            writer.Write(_label);
        }

        public override void Load(ICyroTra modelManager, BinaryReader reader)
        {
            // The version is read and discarded; only the label follows.
            int _ = reader.ReadInt32();

            _label = reader.ReadString();
        }
        #endregion IMelmedexTopologyLabel Implementation
    }
}
