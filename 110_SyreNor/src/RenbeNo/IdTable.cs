/*
 * Gives document objects stable numeric IDs across runs: parts, exploded bodies, assemblies,
 * concept parts, joints and sections. A stored table is loaded through the Table setter into
 * oldTable. An ID request looks in newTable first, then reuses or migrates a matching oldTable
 * entry. If neither has one, it takes the lowest ID from the request's base that neither table
 * holds. Every entry handed out lands in newTable, and the Table getter returns only newTable, so
 * old entries not asked for in a run are not in what it yields. Assign Table before requesting
 * IDs, or earlier IDs are neither reused nor avoided.
 */
using System.Collections.Generic;
using System.Linq;
using SyreNor.TransferComponents;
using OblaLio.Api.V18;

namespace RenbeNo
{
    /// <summary>
    /// Entries are grouped by moniker, so one key can hold a part ID, an assembly ID and several
    /// exploded-body IDs at once.
    /// </summary>
    public class IdTable : OblaLio.SerializeAsString<IdTable>
    {
        /// <summary>
        /// Each base is where GetNewId starts searching for its kind of ID. Part and section IDs
        /// share the value 10000, and GetPartId treats any ID below assemblyIdBase as a part-range
        /// ID.
        /// </summary>
        private const uint jointIdBase = 1;
        private const uint partIdBase = 10000;
        private const uint sectionIdBase = 10000;
        private const uint assemblyIdBase = 50000;
        private const uint conceptPartIdBase = 100000;
        /// <summary>
        /// Holds the entries loaded through the Table setter, keyed by part moniker; oldTableIds
        /// indexes their IDs so GetNewId skips them even if they are never reused.
        /// </summary>
        private readonly Dictionary<Moniker<IDocObject>, List<Entry>> oldTable = new Dictionary<Moniker<IDocObject>, List<Entry>>();
        private readonly HashSet<uint> oldTableIds = new HashSet<uint>();

        /// <summary>
        /// Collects the entries used in this run and is what the Table getter returns. newTableIds
        /// also receives every old ID of a part looked up by GetPartId, reserving them even when
        /// they are not returned.
        /// </summary>
        private readonly Dictionary<Moniker<IDocObject>, List<Entry>> newTable = new Dictionary<Moniker<IDocObject>, List<Entry>>();
        private readonly HashSet<uint> newTableIds = new HashSet<uint>();

        /// <summary>
        /// BodyMoniker is set only for exploded-body entries and is null for whole parts,
        /// assemblies, joints and sections.
        /// </summary>
        public struct Entry
        {
            private Moniker<IDocObject> _partMoniker;
            private Moniker<IDocObject> _bodyMoniker;
            private uint _id;
            private bool _isExploded;
            public Entry(Moniker<IDocObject> partMoniker, uint id, Moniker<IDocObject> bodyMoniker, bool isExploded)
            {
                _partMoniker = partMoniker;
                _bodyMoniker = bodyMoniker;
                _id = id;
                _isExploded = isExploded;
            }

            internal Moniker<IDocObject> Moniker => _partMoniker;

            internal Moniker<IDocObject> BodyMoniker => _bodyMoniker;

            /// <summary>
            /// Text and ExplodedBodyText are string views of the two monikers; the setters rebuild
            /// a moniker with Moniker.FromString, and the body getter gives null when no body
            /// moniker is held.
            /// </summary>
            public string Text
            {
                get { return _partMoniker.ToString(); }
                set { _partMoniker = Moniker<IDocObject>.FromString(value); }
            }

            public string ExplodedBodyText
            {
                get { return _bodyMoniker != null ? _bodyMoniker.ToString() : null; }
                set { _bodyMoniker = Moniker<IDocObject>.FromString(value); }
            }

            public uint Id
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                }
            }

            public bool IsExploded
            {
                get
                {
                    return _isExploded;
                }
                set
                {
                    _isExploded = value;
                }
            }
        }

        /// <summary>
        /// The getter flattens newTable's lists into one array in dictionary order; the setter
        /// regroups the given entries by moniker into oldTable.
        /// </summary>
        public Entry[] Table
        {
            get
            {
                List<Entry> entries = new List<Entry>();
                foreach (List<Entry> value in newTable.Values)
                {
                    for (int i = 0; i < value.Count; i++)
                    {
                        entries.Add(value[i]);
                    }
                }
                return entries.ToArray();
            }
            set
            {
                // Clearing first makes a second assignment replace, not merge with, earlier loaded
                // entries; newTable is left as it is.
                oldTable.Clear();
                oldTableIds.Clear();
                foreach (Entry entry in value)
                {
                    if (!oldTable.ContainsKey(entry.Moniker))
                    {
                        oldTable.Add(entry.Moniker, new List<Entry>());
                    }
                    oldTable[entry.Moniker].Add(entry);
                    oldTableIds.Add(entry.Id);
                }
            }
        }

        /// <summary>
        /// Every entry with this ID, first in newTable and then in oldTable, is resolved against
        /// doc, and obj is overwritten each time, so the outcome comes from the last match scanned.
        /// </summary>
        public bool TryGetObject<T>(Document doc, uint id, out T obj) where T : class, IDocObject
        {
            bool found = false;
            obj = default(T);
            foreach (List<Entry> value in this.newTable.Values)
            {
                for (int index = 0; index < value.Count; ++index)
                {
                    if (id == value[index].Id)
                    {
                        obj = value[index].Moniker.Resolve(doc) as T;
                        if (obj != null)
                        {
                            found = true;
                        }
                    }
                }
            }
            foreach (List<Entry> value in oldTable.Values)
            {
                for (int index = 0; index < value.Count; ++index)
                {
                    if (id == value[index].Id)
                    {
                        obj = value[index].Moniker.Resolve(doc) as T;
                        if (obj != null)
                        {
                            found = true;
                        }
                    }
                }
            }
            // If an earlier match resolved but the last one did not, found is true yet obj is
            // null, so false is returned; with no resolving match, TryGetHelper.Failed supplies
            // the result and obj.
            return found ? obj != null : OblaLio.TryGetHelper.Failed<T>(out obj);
        }

        /// <summary>
        /// An exploded body is keyed by its part's moniker, or the occurrence moniker for a
        /// disjoint part, plus the moniker of the first child component's object, so
        /// ChildComponents must not be empty. One part can therefore hold several exploded IDs.
        /// </summary>
        private uint GetExplodedId(TransferExplodeComponent partComponent, uint idBase)
        {
            IDocObject part = partComponent.Part;
            IDocObject exploded = partComponent.ChildComponents[0].DocObject;
            Moniker<IDocObject> partMoniker = partComponent.IsDisjointPart ? partComponent.PartOccId : part.Moniker;
            Moniker<IDocObject> explodedMoniker = exploded.Moniker;
            uint result = idBase;

            List<Entry> entries;
            if (newTable.TryGetValue(partMoniker, out entries))
            {
                for (int i = 0; i < entries.Count; i++)
                {
                    if (entries[i].BodyMoniker == explodedMoniker)
                        return entries[i].Id;
                }
            }

            // An old entry for the same body is copied unchanged into newTable and keeps its ID.
            if (oldTable.TryGetValue(partMoniker, out entries))
            {
                for (int i = 0; i < entries.Count; i++)
                {
                    if (entries[i].BodyMoniker == explodedMoniker)
                    {
                        if (!newTable.ContainsKey(partMoniker))
                        {
                            newTable.Add(partMoniker, new List<Entry>());
                        }
                        newTable[partMoniker].Add(entries[i]);
                        newTableIds.Add(entries[i].Id);
                        return entries[i].Id;
                    }
                    else if (entries[i].BodyMoniker == null && entries.Count == 1) // one time will migrate
                    {
                        // A part stored earlier as a single whole-part entry gives its ID to the
                        // first exploded body asked for. oldTable's list is replaced by the new
                        // exploded entry, so a second body of that part no longer meets this case
                        // and gets a fresh ID.
                        if (!newTable.ContainsKey(partMoniker))
                        {
                            newTable.Add(partMoniker, new List<Entry>());
                        }
                        Entry newEntry = new Entry(partMoniker, entries[i].Id, explodedMoniker, true);
                        newTable[partMoniker].Add(newEntry);
                        newTableIds.Add(entries[i].Id);
                        oldTable[partMoniker] = new List<Entry>() { newEntry };
                        return entries[i].Id;
                    }
                }
            }
            // No match in either table: a fresh ID from idBase upward is recorded as an exploded
            // entry.
            result = GetNewId(idBase);
            if (!newTable.ContainsKey(partMoniker))
            {
                newTable.Add(partMoniker, new List<Entry>());
            }
            newTable[partMoniker].Add(new Entry(partMoniker, result, explodedMoniker, true));
            newTableIds.Add(result);

            return result;
        }

        /// <summary>
        /// Whole-part IDs for parts, joints and sections. Example: oldTable holds moniker M with
        /// IDs 10003 and 50001. The first call moves that list into newTable and returns 10003, and
        /// later calls find 10003 in newTable directly.
        /// </summary>
        private uint GetPartId(IDocObject obj, uint idBase)
        {
            Moniker<IDocObject> monikor = obj.Moniker;
            uint result = idBase;
            List<Entry> entries;

            // Only a part-range entry is returned from newTable, so an assembly entry under the
            // same moniker is not returned as a part ID.
            if (newTable.TryGetValue(monikor, out entries) && idBase < assemblyIdBase)
            {
                foreach (Entry entry in entries)
                {
                    if (entry.Id < assemblyIdBase)
                        return entry.Id;
                }
            }

            if (!oldTable.TryGetValue(monikor, out entries))
            {
                result = GetNewId(idBase);
            }
            else
            {
                // Every old ID of the moniker is reserved, including when a fresh ID is taken
                // below, so GetNewId cannot hand those IDs to anything else.
                foreach (Entry entry in entries)
                {
                    newTableIds.Add(entry.Id);
                }
                Entry entry1 = entries[0];
                // A list that starts with an exploded entry and holds more than one entry belongs
                // to an exploded part. The whole part then gets a fresh ID, and the exploded
                // entries are not moved into newTable here; a lone exploded entry is reused as is.
                if (entry1.IsExploded && entries.Count > 1)
                {
                    result = GetNewId(idBase);
                }
                else
                {
                    // The old entry list itself is moved into newTable, so old entries become the
                    // current ones; a bucket left by an assembly lookup takes in those it does not
                    // hold yet. The part keeps its part-range ID, not an assembly ID of the moniker.
                    if (newTable.ContainsKey(monikor))
                        newTable[monikor].AddRange(entries.Where(e => newTable[monikor].All(n => n.Id != e.Id)));
                    else
                        newTable.Add(monikor, entries);
                    foreach (Entry entry in entries)
                    {
                        if (entry.Id < assemblyIdBase)
                            return entry.Id;
                    }
                    // Reached only when every old entry of the moniker is at or above
                    // assemblyIdBase; the first of them is returned.
                    return entries[0].Id;
                }
            }
            // The fresh entry joins an existing bucket, for example one holding the moniker's
            // assembly ID, or starts a new one.
            List<Entry> currentEntry = new List<Entry>() { new Entry(monikor, result, null, false) };
            if (newTable.ContainsKey(monikor))
                newTable[monikor].AddRange(currentEntry);
            else
                newTable.Add(monikor, currentEntry);
            newTableIds.Add(result);

            return result;
        }

        /// <summary>
        /// Assembly IDs (base 50000) and concept-part IDs (base 100000). Any newTable entry at or
        /// above the base is returned, so with the assembly base an entry of 100000 or more also
        /// matches.
        /// </summary>
        private uint GetAssemblyId(IDocObject obj, uint idBase)
        {
            Moniker<IDocObject> monikor = obj.Moniker;
            uint result = idBase;
            List<Entry> entries, entries2;
            if (newTable.TryGetValue(monikor, out entries2))
            {
                foreach (Entry entry1 in entries2)
                {
                    if (entry1.Id >= idBase)
                    {
                        return entry1.Id;
                    }
                }
            }
            if (!oldTable.TryGetValue(monikor, out entries))
            {
                result = GetNewId(idBase);
            }
            else
            {
                // Without an old ID at or above the base, a fresh unused ID is taken; an old one is
                // carried into newTable below, so it is saved again.
                result = GetNewId(idBase);
                // The first old entry at or above the base replaces the fresh ID; GetNewId only
                // reads the ID sets, so discarding its result changes nothing.
                foreach (Entry entry1 in entries)
                {
                    if (entry1.Id >= idBase)
                    {
                        result = entry1.Id;
                        break;
                    }
                }
            }

            // entries2 is null only when newTable has no bucket for the moniker. Otherwise, for
            // example with a bucket holding a part ID of 10003, the assembly entry is appended
            // beside it.
            if (entries2 == null)
            {
                List<Entry> currentEntry = new List<Entry>() { new Entry(monikor, result, null, false) };
                newTable.Add(monikor, currentEntry);
                newTableIds.Add(result);
                return result;
            }
            else
            {
                entries2.Add(new Entry(monikor, result, null, false));
                newTableIds.Add(result);
                return result;
            }
        }

        /// <summary>
        /// Scans upward from idBase for the first ID found in neither set, and records nothing, so
        /// callers add the result to newTableIds. Example: oldTableIds {10000, 10001}, newTableIds
        /// {10002}, base 10000 gives 10003.
        /// </summary>
        private uint GetNewId(uint idBase)
        {
            uint id;
            bool inOldTable;
            bool inNewTable;
            for (id = idBase; ; ++id)
            {
                inOldTable = oldTableIds.Contains(id);
                inNewTable = newTableIds.Contains(id);
                if (!inOldTable && !inNewTable)
                    break;
            }
            return id;
        }

        /// <summary>
        /// Joint IDs take the whole-part path with base 1; the unchecked cast to ushort keeps only
        /// the low 16 bits.
        /// </summary>
        public ushort GetJointId(ISpotWeldJoint joint)
        {
            return (ushort)GetPartId(joint, jointIdBase);
        }

        /// <summary>
        /// Exploded components are tested first, and concept parts take the assembly path with
        /// their own base. Any other component type gets 0, which no ID search produces, since
        /// every base is at least 1.
        /// </summary>
        internal uint GetPartId(ITransferComponent component)
        {
            TransferExplodeComponent explodeComponent = component as TransferExplodeComponent;
            if (explodeComponent != null)
            {
                return GetExplodedId(explodeComponent, partIdBase);
            }
            else 
            {
                TransferPartComponent partComponent = component as TransferPartComponent;
                if (partComponent != null)
                {
                    if (!partComponent.IsConceptPart)
                    {
                        return GetPartId(partComponent.Part, partIdBase);
                    }
                    else
                    {
                        return GetAssemblyId(partComponent.Part, conceptPartIdBase);
                    }
                }
                else
                {
                    TransferAssemblyComponent assemblyComponent = component as TransferAssemblyComponent;
                    if (assemblyComponent != null)
                    {
                        return GetAssemblyId(assemblyComponent.Part, assemblyIdBase);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Sections draw from the same range as parts; GetNewId still keeps their IDs distinct from
        /// part IDs.
        /// </summary>
        public uint GetSectionId(DocObject sectionSource)
        {
            return GetPartId(sectionSource, sectionIdBase);
        }
        
    }
}
