using WelsaFen.ReferenceManager.COM;

using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;

using System.IO;

namespace OblaLio.CyroTra.ComponentReferences
{
    /// <summary>
    /// Wrapper for an assembly reference in Melmedex GEOM so that it can be provided to Melmedex Core.
    /// </summary>
    internal class MelmedexAssemblyReference : MelmedexComponentReference, IMelmedexAssemblyReference
    {
        private const int CURRENTVERSION = 1;

        internal MelmedexAssemblyReference()
        {
        }

        public MelmedexAssemblyReference(ICyroTraQuery modelManagerQuery, IMelvirenModelerReferenceCOM assemblyRefCOM)
            : base(assemblyRefCOM)
        {
            _modelManagerQuery = modelManagerQuery;
        }

        public MelmedexAssemblyReference(ICyroTraQuery modelManagerQuery, Melmedex.Modeling.ModelManager.IMelmedexModelReference assemblyRefAPI)
            : base(assemblyRefAPI)
        {
            _modelManagerQuery = modelManagerQuery;
        }

        public void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);
            writer.Write((ulong)Id);
        }

        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            reader.ReadInt32();
            IMelvirenReferenceManagerCOM refManagerCOM = (modelManager.ReferenceManager as MelmedexReferenceManager)?.RawReferenceManager;
            ulong id = reader.ReadUInt64();
            RawCOMReference = refManagerCOM.GetAssemblyReference(id);
            _cachedAssemblyId = (uint)id;
            _modelManagerQuery = modelManager.ModelManagerQuery;
        }

        public override int GetHashCode()
        {
            return (int)Id;
        }

        public override bool Equals(object obj)
        {
            var other = obj as MelmedexAssemblyReference;
            if (other == null)
            {
                return false;
            }
            return other.Id == Id;
        }

        public IMelvirenModelerReferenceCOM AssemblyReferenceCOM { get { return RawCOMReference; } }

        /// <summary>
        /// Computed once on first use and cached; needs _modelManagerQuery set by a constructor or Load.
        /// </summary>
        public uint Id { get { return _cachedAssemblyId ?? (_cachedAssemblyId = _modelManagerQuery.AssemblyQuery.GetAssemblyId(this)).Value; } }

        private uint? _cachedAssemblyId;

        private ICyroTraQuery _modelManagerQuery;
    }
}
