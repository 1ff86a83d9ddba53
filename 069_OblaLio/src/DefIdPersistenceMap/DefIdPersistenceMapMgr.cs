using System;
using System.Collections.Generic;
using System.IO;
using OblaLio.PersistenceMapInterfaces;
using OblaLio.DefIdMonikerHolder;

namespace OblaLio.DefIdPersistenceMap
{
    // We need a mapping from int to IMonikerHolder which matches our serialization and a mapping from
    // IMonikerHolder back to integers; both get serialized out to be reused.
    public partial class DefIdPersistenceMap : IPersistenceMap, IDisposable
    {
        private static uint m_version = 1;

        /// <summary>
        /// Pre-incremented before use, so the first entity gets id 1 and 0 is never assigned by
        /// ConvertToIntId.
        /// </summary>
        private UInt32 m_EntityIdCounter;
        IDictionary<IMonikerHolder, UInt32> m_monikerToIntMap;
        IDictionary<UInt32, IMonikerHolder> m_IntToMonikerMap;
        private unsafe NativePersistenceMap* persistenceMap;

        public unsafe DefIdPersistenceMap()
        {
            persistenceMap = M_DefIdPersistenceMap.M_Create();

            m_monikerToIntMap = new Dictionary<IMonikerHolder, UInt32>();
            m_IntToMonikerMap = new Dictionary<UInt32, IMonikerHolder>();
            m_EntityIdCounter = 0;
        }

        // The values which get passed in should be set as characteristics of the entity in the native map
        public virtual unsafe void Initialize(IMonikerHolder entityId, ICollection<IMonikerHolder> characteristicSet)
        {
            UInt32 csetcount = (uint)characteristicSet.Count;
            // The native array is released right after the native call, so the native side must
            // not keep the pointer.
            UInt32* persistenceCSet = ConvertToIntIdArray(csetcount, characteristicSet);

            // Every characteristic and the entity get their integer ids before this call, so all
            // of them land in both lookup tables.
            M_DefIdPersistenceMap.M_Initialize(persistenceMap, (int)csetcount, persistenceCSet, ConvertToIntId(entityId));

            M_DefIdPersistenceMap.M_ReleaseArrayMemory(persistenceCSet);
        }

        public virtual unsafe void Reset()
        {
            M_DefIdPersistenceMap.M_Reset(persistenceMap);
        }

        public virtual unsafe void Clear()
        {
            M_DefIdPersistenceMap.M_Clear(persistenceMap);
        }

        // The values which get passed in should be then set as characteristic of the entity
        public virtual unsafe void AddCharacteristicSet(IMonikerHolder entityId, ICollection<IMonikerHolder> characteristicSet)
        {
            UInt32 csetcount = (uint)characteristicSet.Count;
            UInt32* persistenceCSet = ConvertToIntIdArray(csetcount, characteristicSet);

            M_DefIdPersistenceMap.M_AddCharacteristicSet(persistenceMap, ConvertToIntId(entityId), (int)csetcount, persistenceCSet);

            M_DefIdPersistenceMap.M_ReleaseArrayMemory(persistenceCSet);
        }

        public virtual unsafe void GenerateMapping(bool useOptimizations)
        {
            bool opt = false;
            opt = useOptimizations ? true : false;

            M_DefIdPersistenceMap.M_GenerateMapping(persistenceMap, opt);
        }

        /// <summary>
        /// Replaces the pointer created in the constructor without releasing the earlier map.
        /// </summary>
        public unsafe void AddPersistenceMap(NativePersistenceMap* pMap)
        {
            persistenceMap = pMap;
        }

        // Persist the native map by saving to the binarywriter.  A mapping from IMonikerHolder to UInt32 needs to be serialized also so that the values
        // can be deserialized properly.
        public virtual void SaveToStream(BinaryWriter path)
        {
            // The write order here must match the read order in LoadFromStream exactly, since the
            // stream carries no field tags.
            path.Write(m_version);
            SavePeristenceMap(path);
            SaveCSetVec(path);
            SaveMonikerToIntMap(path);
            SaveIntToMonikerMap(path);
        }

        // Recover the native data by reading back in from the binary stream.
        public virtual void LoadFromStream(BinaryReader path)
        {
            // The version is read to keep the stream position aligned; its value does not change
            // how the rest is parsed.
            UInt32 ver = path.ReadUInt32();
            LoadPeristenceMap(path);
            LoadCSetVec(path);
            // Both tables are added to rather than replaced, so loading into a map that already
            // holds an entry with the same key throws on Dictionary.Add.
            LoadMonikerToIntMap(path);
            LoadIntToMonikerMap(path);
            // New ids continue after the loaded ones.
            foreach (UInt32 key in m_IntToMonikerMap.Keys)
                m_EntityIdCounter = Math.Max(m_EntityIdCounter, key);
        }

        // Each time we call initialize or addcharacteristic map, we need to convert from IMonikerHolder to UInt32.
        // This mapping will be serialized to the stream.
        private UInt32 ConvertToIntId(IMonikerHolder entityId)
        {
            UInt32 id;
            // An entity seen before reuses its id, so repeated Initialize or AddCharacteristicSet
            // calls stay consistent with what the native map already holds.
            if (m_monikerToIntMap.TryGetValue(entityId, out id))
            {
                return id;
            }

            // LoadFromStream sets the counter past the loaded ids, so a new id is never one of them.
            id = ++m_EntityIdCounter;
            m_monikerToIntMap.Add(entityId, id);
            m_IntToMonikerMap.Add(id, entityId);

            return id;
        }

        #region StreamToSave

        // Serialize the mapping of IMonikerHolder to UInt32.
        private void SaveMonikerToIntMap(BinaryWriter streamWriter)
        {
            // Each record is value, version index, then the assigned id, all as 4-byte unsigned
            // integers; the count comes first.
            uint size = (uint)m_monikerToIntMap.Count;
            streamWriter.Write(size);

            foreach (KeyValuePair<IMonikerHolder, UInt32> t in m_monikerToIntMap)
            {
                uint value = (uint)t.Key.Value;
                streamWriter.Write(value);

                uint versionIndex = (uint)t.Key.VersionIndex;
                streamWriter.Write(versionIndex);

                uint i = t.Value;
                streamWriter.Write(i);
            }
        }

        // Serialize the mapping of UInt32 to IMonikerHolder.
        private void SaveIntToMonikerMap(BinaryWriter streamWriter)
        {
            // Each record here puts the assigned id first, then value and version index, the
            // reverse of the other table's layout.
            uint size = (uint)m_IntToMonikerMap.Count;
            streamWriter.Write(size);

            foreach (var t in m_IntToMonikerMap)
            {
                uint j = t.Key;
                streamWriter.Write(j);

                uint value = (uint)t.Value.Value;
                streamWriter.Write(value);

                uint versionIndex = (uint)t.Value.VersionIndex;
                streamWriter.Write(versionIndex);
            }
        }
        #endregion

        #region StreamToLoad

        // Load the moniker map by creating and then adding each entity in the stream.
        private void LoadMonikerToIntMap(BinaryReader streamReader)
        {
            // The count is written as uint and read as Int32; both are 4 bytes, so the cast
            // restores the same bit pattern.
            uint mapSize = (uint)streamReader.ReadInt32();

            for (uint i = mapSize; i > 0; i--)
            {
                Int32 intValue = streamReader.ReadInt32();
                Int32 versionIndex = streamReader.ReadInt32();
                // The third field of each record is the assigned integer id.
                UInt32 value = (uint)streamReader.ReadInt32();

                IMonikerHolder mon = new DefIdMonikerHolder.DefIdMonikerHolder(intValue, versionIndex);
                m_monikerToIntMap.Add(mon, value);
            }
        }

        private void LoadIntToMonikerMap(BinaryReader streamReader)
        {
            UInt32 mapSize = (uint)streamReader.ReadInt32();

            for (UInt32 i = mapSize; i > 0; i--)
            {
                // The key comes first in this table's records, matching SaveIntToMonikerMap.
                UInt32 key = (uint)streamReader.ReadInt32();
                Int32 intValue = streamReader.ReadInt32();
                Int32 versionIndex = streamReader.ReadInt32();

                var mon = new DefIdMonikerHolder.DefIdMonikerHolder(intValue, versionIndex);
                m_IntToMonikerMap.Add(key, mon);

            }
        }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                dci();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
