using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using OblaLio.PersistenceMapInterfaces;

namespace OblaLio.DefIdPersistenceMap
{
    public partial class DefIdPersistenceMap
    {
        /// <summary>
        /// Each entity of the current import that the last GenerateMapping matched with an entity of an earlier
        /// import, with that entity.
        /// </summary>
        public virtual unsafe IDictionary<IMonikerHolder, IMonikerHolder> MappedEntities
        {
            get
            {
                var mapped = new Dictionary<IMonikerHolder, IMonikerHolder>();
                int count = M_DefIdPersistenceMap.M_GetMappedCount(persistenceMap);
                for (int i = 0; i < count; i++)
                {
                    uint mappedTo;
                    uint entity = M_DefIdPersistenceMap.M_GetMappedEntity(persistenceMap, i, out mappedTo);
                    mapped.Add(m_IntToMonikerMap[entity], m_IntToMonikerMap[mappedTo]);
                }

                return mapped;
            }
        }

        /// <summary>
        /// The entities of the current import that the last GenerateMapping matched with none.
        /// </summary>
        public virtual unsafe ICollection<IMonikerHolder> UnMappedEntities
        {
            get
            {
                var unMapped = new List<IMonikerHolder>();
                int count = M_DefIdPersistenceMap.M_GetUnMappedCount(persistenceMap);
                for (int i = 0; i < count; i++)
                    unMapped.Add(m_IntToMonikerMap[M_DefIdPersistenceMap.M_GetUnMappedEntity(persistenceMap, i)]);

                return unMapped;
            }
        }

        // The given entities of the current import are kept, with their characteristic sets, for later imports to
        // be matched against.
        public virtual unsafe void Update(ICollection<IMonikerHolder> entities)
        {
            UInt32 count = (uint)entities.Count;
            UInt32* entityIds = ConvertToIntIdArray(count, entities);

            M_DefIdPersistenceMap.M_Update(persistenceMap, (int)count, entityIds);

            M_DefIdPersistenceMap.M_ReleaseArrayMemory(entityIds);
        }

        // A native array of the holders' integer ids, in the collection's order; released with M_ReleaseArrayMemory.
        private unsafe UInt32* ConvertToIntIdArray(UInt32 count, ICollection<IMonikerHolder> holders)
        {
            UInt32* ids = (UInt32*)Marshal.AllocHGlobal((int)(Math.Max(count, 1) * sizeof(UInt32)));
            int i = 0;
            foreach (IMonikerHolder holder in holders)
                ids[i++] = ConvertToIntId(holder);

            return ids;
        }

        // The native map's entities of earlier imports.
        private unsafe void SavePeristenceMap(BinaryWriter path)
        {
            M_DefIdPersistenceMap.M_SavePersisted(persistenceMap, path);
        }

        // The native map's characteristic sets of the current import.
        private unsafe void SaveCSetVec(BinaryWriter path)
        {
            M_DefIdPersistenceMap.M_SaveCurrent(persistenceMap, path);
        }

        private unsafe void LoadPeristenceMap(BinaryReader path)
        {
            M_DefIdPersistenceMap.M_LoadPersisted(persistenceMap, path);
        }

        private unsafe void LoadCSetVec(BinaryReader path)
        {
            M_DefIdPersistenceMap.M_LoadCurrent(persistenceMap, path);
        }

        // Deletes the native map.
        private unsafe void dci()
        {
            if (persistenceMap == null)
                return;

            M_DefIdPersistenceMap.M_Delete(persistenceMap);
            persistenceMap = null;
        }
    }
}
