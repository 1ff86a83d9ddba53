using System.Collections.Generic;
using OblaLio.Api.V23;

using SyreNor.TransferComponents;

namespace RenbeNo
{
    /// <summary>
    /// Stores MELMEDEX IDs for parts, bodies, selections
    /// </summary>
    public class IdTable : OblaLio.SerializeAsString<IdTable>
    {
        /// <summary>
        /// Entries restored from the serialized table; lookups move matching entries into the new
        /// table so IDs survive updates.
        /// </summary>
        private readonly Dictionary<Moniker<IDocObject>, List<Entry>> oldTable = new Dictionary<Moniker<IDocObject>, List<Entry>>();
        /// <summary>
        /// Every ID loaded from the serialized table; GetNewId skips these so a fresh ID never
        /// reuses one that was saved.
        /// </summary>
        private readonly HashSet<uint> oldTableIds = new HashSet<uint>();
        /// <summary>
        /// Entries handed out in the current pass; only this table is written back out by the Table
        /// getter.
        /// </summary>
        private Dictionary<Moniker<IDocObject>, List<Entry>> newTable = new Dictionary<Moniker<IDocObject>, List<Entry>>();
        /// <summary>
        /// IDs handed out in the current pass; checked together with the old IDs when allocating a
        /// new one.
        /// </summary>
        private HashSet<uint> newTableIds = new HashSet<uint>();

        // IDs are stored in a Dictionary with the Moniker as the key.
        // Because the a moniker can refer to multiple bodies we have to store
        // a the full entry (moniker, id) in a bucket

        /// <summary>
        /// Composite data structure containing a Moniker/Id pair
        /// We have to store the whole structure for lookup purposes
        /// </summary>
        public struct Entry
        {
            private Moniker<IDocObject> _partMoniker;
            private Moniker<IDocObject> _bodyMoniker;
            private uint _id;
            private bool _isExploded;

            /// <summary>
            /// Entry constructor
            /// </summary>
            public Entry(Moniker<IDocObject> partMoniker, uint id, Moniker<IDocObject> bodyMoniker, bool isExploded)
            {
                _partMoniker = partMoniker;
                _bodyMoniker = bodyMoniker;
                _id = id;
                _isExploded = isExploded;
            }

            /// <summary>
            /// Gets the Moniker for this entry
            /// </summary>
            internal Moniker<IDocObject> Moniker
            {
                get { return _partMoniker; }
            }

            /// <summary>
            /// Gets the Body Moniker for this entry
            /// </summary>
            internal Moniker<IDocObject> BodyMoniker
            {
                get { return _bodyMoniker; }
            }

            /// <summary>
            /// Moniker property for serialization purposes
            /// </summary>
            public string Text
            {
                get
                {
                    return _partMoniker.ToString();
                }
                set
                {
                    _partMoniker = Moniker<IDocObject>.FromString(value);
                }
            }

            /// <summary>
            /// Body Moniker property for serialization purposes
            /// </summary>
            public string ExplodedBodyText
            {
                get
                {
                    return _bodyMoniker == null ? null : _bodyMoniker.ToString();
                }

                set
                {
                    _bodyMoniker = Moniker<IDocObject>.FromString(value);
                }
            }

            /// <summary>
            /// Id property
            /// </summary>
            public uint Id
            {
                get { return _id; }
                set { _id = value; }
            }

            /// <summary>
            /// IsExploded property
            /// </summary>
            public bool IsExploded
            {
                get { return _isExploded; }
                set { _isExploded = value; }
            }
        }

        // Seed values for ridging ids
        private const uint jointIdBase = 1;
        /// <summary>
        /// Parts and sections share the same base, so their IDs come from one range and GetNewId
        /// keeps them apart.
        /// </summary>
        private const uint partIdBase = 10000;
        private const uint sectionIdBase = 10000;
        /// <summary>
        /// Part lookups treat any ID below this value as a part ID and any ID at or above it as an
        /// assembly ID.
        /// </summary>
        private const uint assemblyIdBase = 50000;
        private const uint conceptPartIdBase = 100000;

        /// <summary>
        /// Gets and sets the hash table used for serialization.
        /// </summary>
        public Entry[] Table
        {
            // Flattens every bucket of the new table, so only IDs used since the last load are
            // saved.
            get
            {
                List<Entry> table = new List<Entry>();
                foreach (List<Entry> entryList in newTable.Values)
                {
                    for (int i = 0; i < entryList.Count; i++)
                    {
                        table.Add(entryList[i]);
                    }
                }
                return table.ToArray();
            }
            // Loading refills only the old table; the new table is filled lazily as objects ask
            // for their IDs.
            set
            {
                // This is in the serialization case: init the data structures
                oldTable.Clear();
                oldTableIds.Clear();
                foreach (Entry entry in value)
                {
                    if (!oldTable.ContainsKey(entry.Moniker))
                    {
                        oldTable.Add(entry.Moniker, new List<Entry>());
                    }
                    oldTable[entry.Moniker].Add(entry);
                    // A duplicate ID in the stream adds nothing extra here, because this is a set.
                    oldTableIds.Add(entry.Id);
                }
            }
        }

        /// <summary>
        /// Gets the specified typed IDocObject for the specified id
        /// </summary>
        public bool TryGetObject<TDocObject>(Document doc, uint id, out TDocObject obj)
            where TDocObject : class, IDocObject
        {
            // true if we found a match in the table
            // might not be true if we couldn't resolve the Moniker
            bool found = false;
            obj = null;

            // Every match is resolved and later matches overwrite obj, so the old table wins over
            // the new one when both resolve.
            foreach (List<Entry> entryList in newTable.Values)
            {
                for (int i = 0; i < entryList.Count; i++)
                {
                    if (id == entryList[i].Id)
                    {
                        obj = entryList[i].Moniker.Resolve(doc) as TDocObject;
                        if (obj != null)
                        {
                            found = true;
                        }
                    }
                }
            }
            foreach (List<Entry> entryList in oldTable.Values)
            {
                for (int i = 0; i < entryList.Count; i++)
                {
                    if (id == entryList[i].Id)
                    {
                        obj = entryList[i].Moniker.Resolve(doc) as TDocObject;
                        if (obj != null)
                        {
                            found = true;
                        }
                    }
                }
            }

            // found stays false when no entry has this ID or when none of the matching monikers
            // resolve to TDocObject.
            if (found)
            {
                // if found is set, return true if we retrieved the doc object.
                return obj != null;
            }
            else
            {
                // didn't find a moniker match, return failure
                return OblaLio.TryGetHelper.Failed(out obj);
            }
        }

        /// <summary>
        /// Gets the id for the specified explode part component
        /// </summary>
        private uint GetExplodedId(TransferExplodeComponent partComponent, uint idBase)
        {
            // A disjoint part is keyed by its occurrence moniker, so each occurrence gets its own
            // entry and ID.
            IDocObject obj = partComponent.Part;
            // Body in the exploded component should be child 0
            IDocObject body = partComponent.ChildComponents[0].DocObject;
            Moniker<IDocObject> partMoniker = partComponent.IsDisjointPart ? partComponent.PartOccId : obj.Moniker;
            Moniker<IDocObject> bodyMoniker = body.Moniker;

            uint resultId = idBase;

            // check new table for exact match
            List<Entry> entryList;
            if (newTable.TryGetValue(partMoniker, out entryList))
            {
                for (int i = 0; i < entryList.Count; i++)
                {
                    if (entryList[i].BodyMoniker == bodyMoniker)
                    {
                        return entryList[i].Id;
                    }
                }
            }

            // Then check the old table for an exact match
            // If matched, move the stored ID to the new table
            // this is for speed and also to ensure the ID's stay with the same bodies after updates
            // The IDs will stay with the same bodies as long as bodies don't become exploded or non-exploded
            if (oldTable.TryGetValue(partMoniker, out entryList))
            {
                for (int i = 0; i < entryList.Count; i++)
                {
                    if (entryList[i].BodyMoniker == bodyMoniker)
                    {
                        // match found in old table move the Id to the new table
                        if (!newTable.ContainsKey(partMoniker))
                        {
                            newTable.Add(partMoniker, new List<Entry>());
                        }
                        newTable[partMoniker].Add(entryList[i]);
                        newTableIds.Add(entryList[i].Id);
                        return entryList[i].Id;
                    }
                    else if (entryList[i].BodyMoniker == null && entryList.Count == 1)
                    {
                        if (!newTable.ContainsKey(partMoniker))
                        {
                            newTable.Add(partMoniker, new List<Entry>());
                        }
                        // match the ID either way
                        Entry mappedEntry = new Entry(partMoniker, entryList[i].Id, bodyMoniker, true);
                        newTable[partMoniker].Add(mappedEntry);
                        newTableIds.Add(entryList[i].Id);

                        // replace this entry in the old table
                        oldTable[partMoniker] = new List<Entry> { mappedEntry };

                        return entryList[i].Id;
                    }
                }
            }

            // if we couldn't find an exact match
            resultId = GetNewId(idBase);

            if (!newTable.ContainsKey(partMoniker))
            {
                newTable.Add(partMoniker, new List<Entry>());
            }

            newTable[partMoniker].Add(new Entry(partMoniker, resultId, bodyMoniker, true));
            newTableIds.Add(resultId);

            return resultId;
        }

        /// <summary>
        /// Gets the part ID for the specified part DocObject
        /// </summary>
        private uint GetPartId(IDocObject obj, uint idBase)
        {
            Moniker<IDocObject> partMoniker = obj.Moniker;

            uint resultId = idBase;

            // check new table for exact match
            List<Entry> entryList;
            if (newTable.TryGetValue(partMoniker, out entryList))
            {
                for (int i = 0; i < entryList.Count; i++)
                {
                    // Only an entry below the assembly base is returned, so an ID left by an
                    // assembly lookup is not taken as the part ID.
                    if (entryList[i].Id < assemblyIdBase)
                    {
                        return entryList[i].Id;
                    }
                }
            }

            // Then check the old table for an exact match
            // If matched, move the stored ID to the new table
            // this is for speed and also to ensure the ID's stay with the same bodies after updates
            if (oldTable.TryGetValue(partMoniker, out entryList))
            {
                // Without an old part-range ID to reuse, a fresh unused ID is taken.
                resultId = GetNewId(idBase);
                for (int i = 0; i < entryList.Count; i++)
                {
                    // Old IDs below the assembly base are reserved in the new ID set before
                    // deciding whether to reuse them.
                    if (entryList[i].Id < assemblyIdBase)
                    {
                        newTableIds.Add(entryList[i].Id);
                    }

                    // A part that was exploded into several bodies gets a fresh whole-part ID
                    // instead of taking over one body's ID.
                    if (entryList[i].IsExploded && entryList.Count > 1)
                    {
                        resultId = GetNewId(idBase);
                    }
                    else if (entryList[i].Id < assemblyIdBase)
                    {
                        // match the ID either way 
                        List<Entry> eList = new List<Entry> { new Entry(partMoniker, entryList[i].Id, null, false) };
                        if (!newTable.ContainsKey(partMoniker))
                        {
                            newTable.Add(partMoniker, new List<Entry>());
                        }
                        newTable[partMoniker].AddRange(eList);

                        return entryList[i].Id;
                    }
                }
            }
            else
            {
                // When the moniker is not in the old table and the old table holds more entries
                // than the new one, the whole old table is adopted as the new table. After that
                // both names refer to the same dictionary and set.
                if (oldTable.Count > 0 && oldTable.Count > newTable.Count)
                {
                    newTable = oldTable;
                    newTableIds = oldTableIds;
                }
                resultId = GetNewId(idBase);
            }

            // if we couldn't find an exact match
            List<Entry> myEntryList = new List<Entry> { new Entry(partMoniker, resultId, null, false) };
            // If this moniker is already a key, for example when a key left only by an assembly
            // lookup skipped the early return above, the entry joins that bucket.
            if (!newTable.ContainsKey(partMoniker))
            {
                newTable.Add(partMoniker, new List<Entry>());
            }
            newTable[partMoniker].AddRange(myEntryList);
            newTableIds.Add(resultId);

            return resultId;
        }

        /// <summary>
        /// Gets the assembly ID for the specified Assembly DocObject
        /// </summary>
        private uint GetAssemblyId(IDocObject obj, uint idBase)
        {
            Moniker<IDocObject> partMoniker = obj.Moniker;

            uint resultId = idBase;

            // check new table for exact match
            List<Entry> entryList;
            if (newTable.TryGetValue(partMoniker, out entryList))
            {
                foreach (Entry entry in entryList)
                {
                    // Only entries at or above this base count, so a concept part (base 100000)
                    // does not reuse an assembly ID from 50000 to 99999 stored for the same
                    // moniker.
                    if (entry.Id >= idBase)
                    {
                        newTableIds.Add(entry.Id);
                        return entry.Id;
                    }
                }
            }

            List<Entry> oldEntryList;
            if (!oldTable.TryGetValue(partMoniker, out oldEntryList))
            {
                resultId = GetNewId(idBase);
            }
            else
            {
                // With several old IDs at or above the base, the last one wins. If none qualify,
                // a fresh unused ID is taken.
                resultId = GetNewId(idBase);
                foreach (Entry entry in oldEntryList)
                {
                    if (entry.Id >= idBase)
                    {
                        newTableIds.Add(entry.Id);
                        resultId = entry.Id;
                    }
                }
            }

            if (entryList == null)
            {
                List<Entry> myEntryList = new List<Entry> { new Entry(partMoniker, resultId, null, false) };
                newTable.Add(partMoniker, myEntryList);
                newTableIds.Add(resultId);
                return resultId;
            }

            // Adds to the existing bucket, so the part ID and the assembly ID stored for one
            // moniker sit side by side.
            entryList.Add(new Entry(partMoniker, resultId, null, false));
            newTableIds.Add(resultId);
            return resultId;
        }

        /// <summary>
        /// Generate an ID that hasn't yet been used. We have to ensure we don't have id's that
        /// overlap between Mechanical and Workbench because of assignments and connections.
        /// </summary>
        private uint GetNewId(uint idBase)
        {
            // Linear search upward from the base; one ID per probe, e.g. with 10000 and 10001
            // taken the result is 10002.
            uint id = idBase;
            while (true)
            {
                bool overlap1 = oldTableIds.Contains(id);
                bool overlap2 = newTableIds.Contains(id);
                if (!overlap1 && !overlap2)
                {
                    // id is not in the new table and is not in the old table
                    // we can guarantee it's unique
                    return id;
                }
                else
                {
                    id++;
                }
            }
        }

        /// <summary>
        /// Gets the Id for the given joint
        /// </summary>
        public ushort GetJointId(ISpotWeldJoint joint)
        {
            // The cast keeps only the low 16 bits, so a joint ID above 65535 would wrap around.
            return (ushort)GetPartId(joint, jointIdBase);
        }

        /// <summary>
        /// Gets the ID for the given component
        /// </summary>
        internal uint GetPartId(ITransferComponent component)
        {
            TransferExplodeComponent explodeComp = component as TransferExplodeComponent;
            if (explodeComp != null)
            {
                return GetExplodedId(explodeComp, partIdBase);
            }

            TransferPartComponent partComp = component as TransferPartComponent;
            if (partComp != null)
            {
                if (!partComp.IsConceptPart)
                {
                    return GetPartId(partComp.Part, partIdBase);
                }
                else
                {
                    return GetAssemblyId(partComp.Part, conceptPartIdBase);
                }
            }

            TransferAssemblyComponent assemblyComp = component as TransferAssemblyComponent;
            if (assemblyComp != null)
            {
                return GetAssemblyId(assemblyComp.Part, assemblyIdBase);
            }

            // 0 means the component type is not recognised; no base starts at 0, so no real ID is
            // ever 0.
            return 0;
        }

        /// <summary>
        /// Gets the ID for the given section
        /// </summary>
        public uint GetSectionId(DocObject sectionSource)
        {
            return GetPartId(sectionSource, sectionIdBase);
        }
    }
}
