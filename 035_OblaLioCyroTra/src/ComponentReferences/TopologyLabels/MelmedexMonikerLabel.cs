/*
 * Base label that wraps a single moniker. It caches the moniker's string and that string's hash,
 * so the reference string and the hash are not recomputed on each call. The caches are set in the
 * moniker constructor and again in Load once the moniker is read back; the parameterless
 * constructor puts in fixed placeholders until Load runs. Deletion is tested by resolving the
 * moniker in the document.
 */
using System.IO;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.Modeler;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.ComponentReferences.TopologyLabels
{
    public class MelmedexMonikerLabel : MelmedexTopologyLabel
    {
        #region Data Members
        /// <summary>
        /// Protected so subclasses can read it; GetMoniker returns it unless a subclass overrides
        /// that method.
        /// </summary>
        protected IMoniker _moniker;
        private const int CURRENTVERSION = 1;
        private int _cachedHashCode;
        private string _cachedRefString;
        #endregion Data Members

        #region Constructor
        internal MelmedexMonikerLabel()
        {
            // Placeholders that hold only until Load supplies a moniker: a hash of 1 and an empty
            // reference string.
            _cachedHashCode = 1;
            _cachedRefString = string.Empty;
        }

        public MelmedexMonikerLabel(IMoniker moniker)
        {
            _moniker = moniker;
            _cachedHashCode = _moniker.ToString().GetHashCode();
            _cachedRefString = _moniker.ToString();
        }
        #endregion Constructor

        #region IMelmedexTopologyLabel Implementation
        public override eTopologyLabelType TopologyLabelType
        {
            get { return eTopologyLabelType.MonikerLabel; }
        }

        public override bool IsResolveable
        {
            get { return true; }
        }

        public override string GetReferenceString()
        {
            return _cachedRefString;
        }

        public override int GetHashCode()
        {
            return _cachedHashCode;
        }

        public override bool IsEntityDeleted(ICyroTra modelManager)
        {
            return (MonikerUtilities.MonikerResolve(_moniker, modelManager.Document) == null);
        }

        public override IMoniker GetMoniker(ICyroTra modelManager)
        {
            return _moniker;
        }

       
        /// <summary>
        /// Only the version and the moniker string are written; Load rebuilds the cached values
        /// from the moniker.
        /// </summary>
        public override void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            string _monikerString=MonikerUtilities.MonikerToString(_moniker);
            writer.Write(_monikerString);
        }

        public override void Load(ICyroTra modelManager, BinaryReader reader)
        {
            int _ = reader.ReadInt32();

            string _monikerString = reader.ReadString();
            _moniker=MonikerUtilities.MonikerFromString(_monikerString);

            // The caches are refreshed here; without this, the placeholder hash and empty
            // reference string from the parameterless constructor would remain.
            _cachedHashCode = _moniker.ToString().GetHashCode();
            _cachedRefString = _moniker.ToString();
        }
         #endregion IMelmedexTopologyLabel Implementation
    }
}
