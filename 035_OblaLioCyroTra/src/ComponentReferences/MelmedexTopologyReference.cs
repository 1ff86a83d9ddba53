using System.IO;

using WelsaFen.ReferenceManager.COM;

using Melmedex.Modeling.ModelManager;

using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;


namespace OblaLio.CyroTra.ComponentReferences
{
    /// <summary>
    /// internal wrapper for topo reference
    /// </summary>
    public class MelmedexTopologyReference : MelmedexModelerReference, IMelmedexTopologyReference
    {
        /// <summary>
        /// Used before Load, which sets the COM reference, the cached id and the query object.
        /// </summary>
        internal MelmedexTopologyReference()
        {

        }


        /// <summary>
        /// MelmedexTopologyReference constructor which takes IMelvirenModelerReferenceCOM
        /// </summary>
        /// <param name="modelManagerQuery">modelmanagerquery</param>
        /// <param name="topologyReferenceCOM">COM topology reference</param>
        public MelmedexTopologyReference(ICyroTraQuery modelManagerQuery, IMelvirenModelerReferenceCOM topologyReferenceCOM)
            : base(topologyReferenceCOM)
        {
            // The query object is needed later to look up the id, part and type on demand.
            _modelManagerQuery = modelManagerQuery;
        }

        /// <summary>
        /// MelmedexTopologyReference constructor which takes IMelmedexModelReference
        /// </summary>
        /// <param name="modelManagerQuery">modelmanagerquery</param>
        /// <param name="topologyReferenceAPI">API topology reference</param>
        public MelmedexTopologyReference(ICyroTraQuery modelManagerQuery, IMelmedexModelReference topologyReferenceAPI)
            : base(topologyReferenceAPI)
        {
            // Same lazy lookups as the COM constructor, starting from an API reference.
            _modelManagerQuery = modelManagerQuery;
        }

        /// <summary>
        /// returns the referenceId
        /// </summary>
        /// <returns>referenceId</returns>
        public uint ReferenceId
        {
            get
            {
                // The first read queries the model manager and the value is cached from then on;
                // Load sets the cache directly.
                _cachedReferenceId = (_cachedReferenceId == null) ? _modelManagerQuery.TopologyQuery.GetReferenceId(this) : _cachedReferenceId;
                // A non-nullable cast, always filled by the branch above.
                return (uint)_cachedReferenceId;
            }
        }

        /// <summary>
        /// Returns the Part id of the underlying topology
        /// </summary>
        /// <returns>part id</returns>
        public uint PartId
        {
            get
            {
                // Cached after the first query, so the part id is taken at most once per instance.
                _cachedPartId = (_cachedPartId == null) ? _modelManagerQuery.TopologyQuery.GetPartId(this) : _cachedPartId;
                return (uint)_cachedPartId;
            }
        }

        /// <summary>
        /// Returns the type of topology being referenced without a part
        /// </summary>
        /// <returns>topology type</returns>
        public eTopologyType TopologyType
        {
            get
            {
                // Cached like the part id; a later change in the model is not reflected.
                _cachedTopoType = (_cachedTopoType == null) ? _modelManagerQuery.TopologyQuery.GetTopologyType(this) : _cachedTopoType;
                return (eTopologyType)_cachedTopoType;
            }
        }

        private const int CURRENTVERSION = 1;
        private uint? _cachedPartId = null;
        private uint? _cachedReferenceId = null;
        private eTopologyType? _cachedTopoType = null;
        private ICyroTraQuery _modelManagerQuery;

        /// <summary>
        /// get hashcode
        /// </summary>
        /// <returns>hashcode</returns>
        public override int GetHashCode()
        {
            // The hash uses the reference id, which is the same value Equals compares, so equal
            // references hash alike.
            return (int)ReferenceId;
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj">other object</param>
        /// <returns>whether objects are the same</returns>
        public override bool Equals(object obj)
        {
            var topologyReference = obj as MelmedexTopologyReference;
            if (topologyReference == null)
            {
                // Equality is only defined between topology references.
                return false;
            }
            // if the references are the same in both topos
            return (topologyReference.ReferenceId == this.ReferenceId);
        }

        /// <summary>
        /// Returns the Com reference for the topology
        /// </summary>
        /// <returns>modelManager com topology reference</returns>
        public IMelvirenModelerReferenceCOM TopologyReferenceCOM
        {
            get
            {
                // Same COM object as the base class reference, exposed under a topology name.
                return RawCOMReference;
            }
        }

        /// <summary>
        /// save the parameters to a stream
        /// </summary>
        /// <param name="writer">the binary stream writer to write to</param>
        public void Save(BinaryWriter writer)
        {
            // write the version
            writer.Write(CURRENTVERSION);
            // the id is written as ulong
            writer.Write((ulong)this.ReferenceId);
        }

        /// <summary>
        /// read the parameters from a stream
        /// </summary>
        /// <param name="reader">the binary stream reader to read from</param>
        /// <param name="modelManager">model manager holding the reference manager</param>
        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            // the version is not used
            reader.ReadInt32();
            // get the modelmanager reference manager
            IMelvirenReferenceManagerCOM mmReferenceManager = (modelManager.ReferenceManager as MelmedexReferenceManager)?.RawReferenceManager;
            // Save writes the id widened to ulong; Load narrows it back to uint when it caches it.
            ulong refId = reader.ReadUInt64();
            // update the topology
            RawCOMReference = mmReferenceManager.GetTopologyReference(refId);
            // cache the id
            _cachedReferenceId = (uint)refId;

            // Set after loading so later part and type lookups have a query object.
            _modelManagerQuery = modelManager.ModelManagerQuery;
        }
    }
}
