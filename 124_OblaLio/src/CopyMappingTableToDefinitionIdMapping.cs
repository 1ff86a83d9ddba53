using System.Collections;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// An implementation of IDefinitionIdMappingTable that is backed by an ICopyMappingTable
    /// </summary>
    internal class CopyMappingTableToDefinitionIdMapping : DefinitionIdMapping
    {
        private Dictionary<ObjectId, ObjectId> idMappingTable;

        private IEvalContext fromContext;

        private IEvalContext toContext;

        /// <summary>
        /// Constructs a CopyMappingTableToDefinitionIdMapping instance.
        /// </summary>
        /// <param name="mappingTable">Defines mappings between evalutions in one document to evaluations in another document.</param>
        /// <param name="fromContext">The evaluation context to use for the first (source) document in the mappingTable</param>
        /// <param name="toContext">The evaluation context to use for the second (destination) document in the mappingTable</param>
        public CopyMappingTableToDefinitionIdMapping(ICopyMappingTable mappingTable, IEvalContext fromContext, IEvalContext toContext)
        {
            // Keys are compared with ObjectIdComparer rather than default struct equality.
            idMappingTable = new Dictionary<ObjectId, ObjectId>(ObjectIdComparer.Instance);

            if (mappingTable != null)
            {
                foreach (KeyValuePair<IEvaluation, IEvaluation> mapping in mappingTable)
                {
                    // Implicit evaluations and null ends are skipped, so only definition-backed
                    // objects get an id mapping.
                    if (mapping.Key != null && mapping.Value != null && !mapping.Key.IsImplicit && !mapping.Value.IsImplicit)
                        this.idMappingTable[mapping.Key.Id] = mapping.Value.Id;
                }
            }
            this.fromContext = fromContext;
            this.toContext = toContext;
        }

        private bool TryRemapIdDirectly(ObjectId fromId, out ObjectId toId)
        {
            if (idMappingTable.TryGetValue(fromId, out toId))
                return true;

            // The out value is reset on a miss, so a failed lookup never leaves a stale id behind.
            return TryGetHelper.Failed(out toId);
        }

        /// <summary>
        /// Remaps an ObjectId from one document to another using the rules of
        /// the derived class.
        /// </summary>
        /// <param name="id">The ObjectId being remapped</param>
        /// <returns>true if the ID has a valid remapping (including Empty to Empty), false otherwise.</returns>
        public override bool RemapId(ref ObjectId id)
        {
            // Kept aside because the out parameter of the direct lookup overwrites id even when it
            // fails.
            ObjectId originalFromId = id;
            if (TryRemapIdDirectly(originalFromId, out id))
                return true;

            // EMPTY is a valid value and has no survivors that matter
            if (originalFromId.IsEmpty)
            {
                id = originalFromId;
                return true;
            }

            // Survivor lookup needs a persistent id; objects that never got one cannot have
            // survivors and fall through to failure.
            PersistentId originalFromPid = fromContext.Document.GetPersistentId(originalFromId);
            if (originalFromPid != PersistentId.Empty)
            {
                IList<IMoniker> survivorMonikers = fromContext.Document.GetSurvivors(originalFromId);
                if (survivorMonikers != null)
                {
                    IDocument fromDoc = fromContext.Document;
                    // The first survivor that maps directly wins, so survivor order decides the
                    // result when several could map.
                    foreach (IMoniker survivorMoniker in survivorMonikers)
                    {
                        // Only BasicMoniker survivors carry a persistent id that can be turned
                        // back into an ObjectId; other moniker kinds are ignored.
                        BasicMoniker basicMoniker = survivorMoniker as BasicMoniker;
                        if (basicMoniker != null)
                        {
                            PersistentId survivorPersistentId = basicMoniker.Id;
                            if (survivorPersistentId != PersistentId.Empty)
                            {
                                ObjectId originalSurvivorId = fromDoc.GetObjectId(survivorPersistentId);
                                if (originalSurvivorId != ObjectId.Empty && TryRemapIdDirectly(originalSurvivorId, out id))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            // Reached when neither the id nor any of its survivors is in the table; id is reset
            // rather than left as the last survivor tried.
            return TryGetHelper.Failed(out id);
        }

        private bool TryRemapId(PersistentId fromPid, out PersistentId toPid)
        {
            // On failure the caller still gets the input pid back unchanged.
            toPid = fromPid;
            ObjectId fromId = fromContext.Document.GetObjectId(fromPid);
            if (fromId == ObjectId.Empty)
                return false;

            // The ObjectId is remapped in the source document, then resolved to a persistent id in
            // the destination document.
            if (!RemapId(ref fromId))
                return false;

            toPid = toContext.Document.GetPersistentId(fromId);
            return true;
        }

        /// <summary>
        /// Remaps an ObjectId from one document to another using the rules of
        /// the derived class.
        /// </summary>
        /// <param name="pid">The PersistentId being remapped</param>
        /// <returns>true if the ID has a valid remapping (including Empty to Empty), false otherwise.</returns>
        public override bool RemapId(ref PersistentId pid)
        {
            PersistentId remappedPid;
            if (TryRemapId(pid, out remappedPid))
            {
                pid = remappedPid;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Iterates over all of the mappings contained in the table
        /// </summary>
        /// <returns></returns>
        public override IEnumerator<KeyValuePair<ObjectId, ObjectId>> GetEnumerator()
        {
            return idMappingTable.GetEnumerator();
        }

        /// <summary>
        /// Determines whether an ObjectId is a valid "From" ID in the mapping table.
        /// </summary>
        /// <param name="oldPid">the PersistentId being checked</param>
        /// <returns>true if the passed value is a 'From' PersistentId in the mapping table, false otherwise</returns>
        public override bool IsOriginalPersistentId(PersistentId oldPid)
        {
            // An id counts as original whenever it remaps, including through a survivor, not only
            // when it is a key of the table.
            return RemapId(ref oldPid);
        }

        /// <summary>
        /// This method is not valid for implementations of ICopyMappingTable
        /// </summary>
        /// <param name="fromDoc">The document the fromId belongs to.</param>
        /// <param name="fromId">Maps the objectId on one object to the object on another</param>
        /// <param name="toId">The objectId being maped to.</param>
        public override void AddMapping(IDocument fromDoc, ObjectId fromId, ObjectId toId)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// This method is not valid for implementations of ICopyMappingTable
        /// </summary>
        /// <param name="fromPid">Maps the oldPersistentId on one object to the object on another</param>
        /// <param name="toPid">The persistentId being maped to.</param>
        public override void AddMapping(PersistentId fromPid, PersistentId toPid)
        {
            throw Error.NotImplementedException(this);
        }
    }
}
