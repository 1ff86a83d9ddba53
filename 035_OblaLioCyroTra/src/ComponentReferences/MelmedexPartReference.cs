/*
 * Wraps a part reference built from either a COM reference or a model reference, and exposes its
 * part id, body type and raw COM reference. The id is fetched once through the model manager's
 * part query and then cached, and equality and hashing rest on it. Save writes the version, the id
 * and the body type. Load reads them in that order, rebuilds the COM reference from the reference
 * manager by id and seeds the id cache.
 */
using WelsaFen.ReferenceManager.COM;

using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;

using System.IO;

namespace OblaLio.CyroTra.ComponentReferences
{
    /// <summary>
    /// Wrapper for a part reference in Melmedex GEOM so that it can be provided to Melmedex Core.
    /// </summary>
    internal class MelmedexPartReference : MelmedexComponentReference, IMelmedexPartReference
    {
        private const int CURRENTVERSION = 1;

        internal MelmedexPartReference()
        {
            PartBodyType = ePartBodyType.Solid;
        }

        public MelmedexPartReference(ICyroTraQuery modelManagerQuery, IMelvirenModelerReferenceCOM partRefCOM)
            : base(partRefCOM)
        {
            PartBodyType = ePartBodyType.Solid;
            _modelManagerQuery = modelManagerQuery;
        }

        public MelmedexPartReference(ICyroTraQuery modelManagerQuery, Melmedex.Modeling.ModelManager.IMelmedexModelReference partRefAPI)
            : base(partRefAPI)
        {
            PartBodyType = ePartBodyType.Solid;
            _modelManagerQuery = modelManagerQuery;
        }

        public void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);
            writer.Write((ulong)Id);
            writer.Write((int)PartBodyType);
        }

        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            // The version is read only to advance the stream; its value is not checked.
            reader.ReadInt32();
            IMelvirenReferenceManagerCOM refManagerCOM = (modelManager.ReferenceManager as MelmedexReferenceManager)?.RawReferenceManager;
            ulong id = reader.ReadUInt64();
            PartBodyType = (ePartBodyType)reader.ReadInt32();
            RawCOMReference = refManagerCOM.GetPartReference(id);
            // Seeding the cache makes Id return the stored value without a query. Save writes the
            // id as a widened uint, so narrowing it back loses nothing for data that Save wrote.
            _cachedPartId = (uint)id;
            _modelManagerQuery = modelManager.ModelManagerQuery;
        }

        public override int GetHashCode()
        {
            // The hash is the id reinterpreted as an int, and reading Id here may trigger the part
            // query.
            return (int)Id;
        }

        public override bool Equals(object obj)
        {
            var other = obj as MelmedexPartReference;
            if (other == null)
            {
                return false;
            }
            return other.Id == Id;
        }

        public IMelvirenModelerReferenceCOM PartCOM { get { return RawCOMReference; } }

        /// <summary>
        /// The first read calls PartQuery.GetPartId and stores the result. Later reads, and reads
        /// after Load, use the cache; _modelManagerQuery must be set whenever the cache is still
        /// empty.
        /// </summary>
        public uint Id { get { return _cachedPartId ?? (_cachedPartId = _modelManagerQuery.PartQuery.GetPartId(this)).Value; } }

        public ePartBodyType PartBodyType { get; set; } = ePartBodyType.Solid;

        private uint? _cachedPartId;

        private ICyroTraQuery _modelManagerQuery;
    }
}
