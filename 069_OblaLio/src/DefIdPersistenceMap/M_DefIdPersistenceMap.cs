using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace OblaLio.DefIdPersistenceMap
{
    /// <summary>
    /// The members of the native persistence map that the glue of DefIdPersistenceMap calls (the program's own
    /// native class; its code is not here). Entities and characteristics are the integer ids the glue gives them.
    /// The map keeps the entities of earlier imports (Initialize, Update, the saved map) and those of the current
    /// import (AddCharacteristicSet), each with its characteristic set, and pairs each current entity with the
    /// earlier one whose set it shares most of.
    /// </summary>
    public static unsafe class M_DefIdPersistenceMap
    {
        sealed class State
        {
            // The entities of earlier imports and of the current one, in the order they were given.
            public readonly Dictionary<uint, uint[]> Persisted = new Dictionary<uint, uint[]>();
            public readonly Dictionary<uint, uint[]> Current = new Dictionary<uint, uint[]>();

            // What the last GenerateMapping found: current entity to earlier entity, and the current entities
            // that matched none.
            public readonly Dictionary<uint, uint> Mapped = new Dictionary<uint, uint>();
            public readonly List<uint> UnMapped = new List<uint>();
        }

        static State Get(NativePersistenceMap* map)
        {
            return (State)GCHandle.FromIntPtr(map->State).Target;
        }

        static uint[] Copy(int count, uint* set)
        {
            var copy = new uint[count];
            for (int i = 0; i < count; i++)
                copy[i] = set[i];
            return copy;
        }

        /// <summary>
        /// The native map's constructor (a member may not take its class's name, so it is called M_Create).
        /// </summary>
        public static NativePersistenceMap* M_Create()
        {
            var map = (NativePersistenceMap*)Marshal.AllocHGlobal(sizeof(NativePersistenceMap));
            map->State = GCHandle.ToIntPtr(GCHandle.Alloc(new State()));
            return map;
        }

        public static void M_Delete(NativePersistenceMap* map)
        {
            GCHandle.FromIntPtr(map->State).Free();
            Marshal.FreeHGlobal((IntPtr)map);
        }

        /// <summary>
        /// Sets the characteristics of an entity of an earlier import, one the current import is matched against.
        /// </summary>
        public static void M_Initialize(NativePersistenceMap* map, int count, uint* characteristicSet, uint entityId)
        {
            Get(map).Persisted[entityId] = Copy(count, characteristicSet);
        }

        /// <summary>
        /// Drops the current import's entities and the last mapping; the earlier entities stay.
        /// </summary>
        public static void M_Reset(NativePersistenceMap* map)
        {
            State state = Get(map);
            state.Current.Clear();
            state.Mapped.Clear();
            state.UnMapped.Clear();
        }

        /// <summary>
        /// Drops everything, the earlier entities too.
        /// </summary>
        public static void M_Clear(NativePersistenceMap* map)
        {
            M_Reset(map);
            Get(map).Persisted.Clear();
        }

        public static void M_AddCharacteristicSet(NativePersistenceMap* map, uint entityId, int count, uint* characteristicSet)
        {
            Get(map).Current[entityId] = Copy(count, characteristicSet);
        }

        public static void M_ReleaseArrayMemory(uint* array)
        {
            Marshal.FreeHGlobal((IntPtr)array);
        }

        /// <summary>
        /// Pairs each entity of the current import with at most one earlier entity, and each earlier entity with
        /// at most one current one: the pairs that share the most characteristics first (the current and then the
        /// earlier entity given first where they tie). An entity that shares none with any earlier one that is
        /// still free is unmapped. With optimizations, the native map searched faster; the pairs are the same.
        /// </summary>
        public static void M_GenerateMapping(NativePersistenceMap* map, bool useOptimizations)
        {
            State state = Get(map);
            state.Mapped.Clear();
            state.UnMapped.Clear();

            var persistedOrder = new Dictionary<uint, int>();
            var entitiesWith = new Dictionary<uint, List<uint>>();
            foreach (var entity in state.Persisted)
            {
                persistedOrder.Add(entity.Key, persistedOrder.Count);
                foreach (uint characteristic in entity.Value.Distinct())
                {
                    List<uint> entities;
                    if (!entitiesWith.TryGetValue(characteristic, out entities))
                        entitiesWith.Add(characteristic, entities = new List<uint>());
                    entities.Add(entity.Key);
                }
            }

            var candidates = new List<Tuple<int, int, uint, uint>>(); // shared count, current order, current, earlier
            int currentOrder = 0;
            foreach (var entity in state.Current)
            {
                var shared = new Dictionary<uint, int>();
                foreach (uint characteristic in entity.Value.Distinct())
                {
                    List<uint> entities;
                    if (!entitiesWith.TryGetValue(characteristic, out entities))
                        continue;
                    foreach (uint earlier in entities)
                    {
                        int count;
                        shared.TryGetValue(earlier, out count);
                        shared[earlier] = count + 1;
                    }
                }
                foreach (var pair in shared)
                    candidates.Add(Tuple.Create(pair.Value, currentOrder, entity.Key, pair.Key));
                currentOrder++;
            }

            var taken = new HashSet<uint>();
            foreach (var candidate in candidates
                .OrderByDescending(c => c.Item1).ThenBy(c => c.Item2).ThenBy(c => persistedOrder[c.Item4]))
            {
                if (state.Mapped.ContainsKey(candidate.Item3) || taken.Contains(candidate.Item4))
                    continue;
                state.Mapped.Add(candidate.Item3, candidate.Item4);
                taken.Add(candidate.Item4);
            }

            foreach (uint entity in state.Current.Keys)
            {
                if (!state.Mapped.ContainsKey(entity))
                    state.UnMapped.Add(entity);
            }
        }

        public static int M_GetMappedCount(NativePersistenceMap* map)
        {
            return Get(map).Mapped.Count;
        }

        /// <summary>
        /// The current entity of the index'th pair, and the earlier entity it was paired with.
        /// </summary>
        public static uint M_GetMappedEntity(NativePersistenceMap* map, int index, out uint mappedTo)
        {
            var pair = Get(map).Mapped.ElementAt(index);
            mappedTo = pair.Value;
            return pair.Key;
        }

        public static int M_GetUnMappedCount(NativePersistenceMap* map)
        {
            return Get(map).UnMapped.Count;
        }

        public static uint M_GetUnMappedEntity(NativePersistenceMap* map, int index)
        {
            return Get(map).UnMapped[index];
        }

        /// <summary>
        /// Keeps the given entities of the current import, with their characteristic sets, as earlier entities,
        /// so that later imports are matched against them.
        /// </summary>
        public static void M_Update(NativePersistenceMap* map, int count, uint* entityIds)
        {
            State state = Get(map);
            for (int i = 0; i < count; i++)
            {
                uint[] characteristicSet;
                if (state.Current.TryGetValue(entityIds[i], out characteristicSet))
                    state.Persisted[entityIds[i]] = characteristicSet;
            }
        }

        /// <summary>
        /// Writes the earlier entities: their count, then each entity's id, the size of its set and the set.
        /// </summary>
        public static void M_SavePersisted(NativePersistenceMap* map, BinaryWriter writer)
        {
            Save(Get(map).Persisted, writer);
        }

        /// <summary>
        /// Writes the current import's characteristic sets, as M_SavePersisted writes the earlier ones.
        /// </summary>
        public static void M_SaveCurrent(NativePersistenceMap* map, BinaryWriter writer)
        {
            Save(Get(map).Current, writer);
        }

        public static void M_LoadPersisted(NativePersistenceMap* map, BinaryReader reader)
        {
            Load(Get(map).Persisted, reader);
        }

        public static void M_LoadCurrent(NativePersistenceMap* map, BinaryReader reader)
        {
            Load(Get(map).Current, reader);
        }

        static void Save(Dictionary<uint, uint[]> entities, BinaryWriter writer)
        {
            writer.Write((uint)entities.Count);
            foreach (var entity in entities)
            {
                writer.Write(entity.Key);
                writer.Write((uint)entity.Value.Length);
                foreach (uint characteristic in entity.Value)
                    writer.Write(characteristic);
            }
        }

        static void Load(Dictionary<uint, uint[]> entities, BinaryReader reader)
        {
            entities.Clear();
            uint count = reader.ReadUInt32();
            for (uint i = 0; i < count; i++)
            {
                uint entityId = reader.ReadUInt32();
                var characteristicSet = new uint[reader.ReadUInt32()];
                for (int j = 0; j < characteristicSet.Length; j++)
                    characteristicSet[j] = reader.ReadUInt32();
                entities[entityId] = characteristicSet;
            }
        }
    }
}
