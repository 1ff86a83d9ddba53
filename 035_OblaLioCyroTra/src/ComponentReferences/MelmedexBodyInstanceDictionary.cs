/*
 * Maps body definition ids to the part references placed under them. Each id holds a list of
 * parts, and a reverse map ties each part to at most one id. Public add, remove and clear calls
 * append add or remove records to a pending delta, which undo and redo code fetches through Delta,
 * replays through ApplyDelta and discards through ResetDelta; replay runs with recording off.
 * GetDeletedEntities checks each mapped id against the model manager's document to find ids that
 * no longer resolve. Save writes each part followed by its id, and Load reads them back, skipping
 * parts that fail to load.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OblaLio.CyroTra.ComponentReferences
{
    public class MelmedexBodyInstanceDictionary : IMelmedexBodyInstanceDictionary, ICyroTraDeltaProvider
    {
        public MelmedexBodyInstanceDictionary(ICyroTra modelManager)
        {
            _modelManager = modelManager;
            
            // No comparer is passed, so both maps use the key types' default equality.
            _dictBodyDefIdToPartRef = new Dictionary<SCObjectId, List<MelmedexPartReference>>();  
            _dictPartRefToBodyDefId = new Dictionary<MelmedexPartReference, SCObjectId>();
            _bodyInstanceDictDelta = new MelmedexBodyInstanceDictionaryDelta();
        }

        public void Clear()
        {
            // Records a PairRemoved for every part of every id before emptying both maps, so
            // applying the pending delta in reverse restores them.
            foreach (KeyValuePair<SCObjectId, List<MelmedexPartReference>> kvp in _dictBodyDefIdToPartRef)
            {
                foreach (MelmedexPartReference partRef in kvp.Value)
                {
                    _bodyInstanceDictDelta.BodyInstanceDictDeltas.Add(new BodyInstanceDictDelta()
                    {
                        SCObjectId = kvp.Key,
                        PartReference = partRef,
                        Type = DeltaType.PairRemoved
                    });
                }
            }
            _dictBodyDefIdToPartRef.Clear();
            _dictPartRefToBodyDefId.Clear();
        }

        public bool IsEqual(MelmedexBodyInstanceDictionary that)
        {
            // Both maps must compare equal under CollectionHelper.Equals. The pending delta is not
            // compared.
            if (!OblaLio.Collections.CollectionHelper.Equals(_dictBodyDefIdToPartRef, that._dictBodyDefIdToPartRef))
                return false;
            if (!OblaLio.Collections.CollectionHelper.Equals(_dictPartRefToBodyDefId, that._dictPartRefToBodyDefId))
                return false;
            return true;
        }

        /// <summary>
        /// Only MelmedexPartReference is accepted. Other implementations, and null, fail the cast
        /// and throw.
        /// </summary>
        public void Add(SCObjectId entityId, IMelmedexPartReference partReference)
        {
            MelmedexPartReference referenceImp = partReference as MelmedexPartReference;
            if (referenceImp == null)
                throw new Exception("Not a valid Part Reference");

            Add(entityId, referenceImp, true);
        }

        public void RemoveByPartReference(IMelmedexPartReference partReference)
        {
            MelmedexPartReference referenceImp = partReference as MelmedexPartReference;
            if (referenceImp == null)
                throw new Exception("Not a valid Part Reference");

            // If the part is not mapped, there is nothing to remove and no removal is recorded.
            if (!_dictPartRefToBodyDefId.TryGetValue(referenceImp, out SCObjectId key))
                return;

            RemoveByObjectIdAndPartReference(key, referenceImp, true);  
        }

        /// <summary>
        /// Returns null rather than an empty list when the id has no entry. Otherwise it returns a
        /// new list, so callers cannot change the stored one.
        /// </summary>
        public List<IMelmedexPartReference> GetPartReferencesByEntity(SCObjectId entityId)
        {
            List<IMelmedexPartReference> returnList = null;
            if (_dictBodyDefIdToPartRef.TryGetValue(entityId, out List<MelmedexPartReference> refList))
            {
                returnList = refList.Cast<IMelmedexPartReference>().ToList();
            }
            return returnList;
        }

        /// <summary>
        /// A part that is not mapped yields the default SCObjectId value rather than an error.
        /// </summary>
        public SCObjectId GetEntitiesByPartReference(IMelmedexPartReference partReference)
        {
            MelmedexPartReference referenceImp = partReference as MelmedexPartReference;
            if (referenceImp == null)
                throw new Exception("Not a valid Part Reference");

            _dictPartRefToBodyDefId.TryGetValue(referenceImp, out SCObjectId entityId);
            
            return entityId;
        }
        /// <summary>
        /// Rebuilds a typed ObjectId from each key's VersionIndex and Value and resolves it against
        /// the current document. Ids that do not resolve to an INominalBodyDef are returned. These
        /// entries are only reported, not removed, and the result is empty when every id resolves.
        /// </summary>
        public ICollection<SCObjectId> GetDeletedEntities()
        {
            List<SCObjectId> deletedEntityIds = new List<SCObjectId>();
            foreach (KeyValuePair<SCObjectId, List<MelmedexPartReference>> kvp in _dictBodyDefIdToPartRef)
            {
                SCObjectId scObjectId = kvp.Key;
                ObjectId objId = new ObjectId(scObjectId.VersionIndex, scObjectId.Value);
                ObjectId<INominalBodyDef> bodyDefId = new ObjectId<INominalBodyDef>(objId);
                INominalBodyDef nomBodyDef = bodyDefId.Resolve(_modelManager.Document) as INominalBodyDef;
                if (nomBodyDef == null)
                {
                    deletedEntityIds.Add(scObjectId);
                }
            }
            return deletedEntityIds;
        }

        /// <summary>
        /// True only when the id has at least one part. The check builds a copy of the list through
        /// GetPartReferencesByEntity.
        /// </summary>
        public bool HasInstancedReference(SCObjectId entityId)
        {
            List<IMelmedexPartReference> partRefs = GetPartReferencesByEntity(entityId);
            return (partRefs != null && partRefs.Count > 0);
        }

        /// <summary>
        /// Writes the version and the count, then each part's Save output followed by its id. The
        /// loop walks the part-to-id map, so each part is written exactly once.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            writer.Write(_dictPartRefToBodyDefId.Count);
            foreach (var kvp in _dictPartRefToBodyDefId)
            {
                //Write Ref 
                kvp.Key.Save(writer);

                //Write ObjectID
                kvp.Value.Save(writer);
            }
        }

        /// <summary>
        /// Replaces the model manager with the one given, so later GetDeletedEntities calls resolve
        /// against its document. Each pair goes through the public Add, so loaded pairs also appear
        /// as PairAdded in the pending delta.
        /// </summary>
        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            int version = reader.ReadInt32();
            _modelManager = modelManager;
            
            //read number of part refs
            int count = reader.ReadInt32();
            for (int i = 0; i != count; i++)
            {
                MelmedexPartReference partRef = new MelmedexPartReference();
                // When a part fails to load, its id record is still read and discarded so the
                // reader stays aligned on the next pair.
                try
                {
                    partRef.Load(reader, modelManager);
                }
                catch
                {
                    new SCObjectId(reader);
                    //This part Ref might be invalid. No need to add it back.
                    continue;//Cannot add this. Invalid cannot produce valid key.
                }
                SCObjectId scObjectId = new SCObjectId(reader);
                this.Add(scObjectId, partRef);
            }
        }

        /// <summary>
        /// Example: with p under A, Add(B, p) first removes p from A's list, dropping A's entry if
        /// that empties it, and records Removed(A, p). It then records Added(B, p). Adding p under
        /// the id it already has also records a removal followed by an add.
        /// </summary>
        private void Add(SCObjectId entityId, MelmedexPartReference partReferenceImp, bool createDelta)
        {
            // Setting by indexer lets a part point to a new id. If the part was already under
            // an id, that pair is removed first.
            if (_dictPartRefToBodyDefId.TryGetValue(partReferenceImp, out SCObjectId oldId))
                RemoveByObjectIdAndPartReference(oldId, partReferenceImp, createDelta);
            _dictPartRefToBodyDefId[partReferenceImp] = entityId;

            // The first part for an id creates its list. RemoveByObjectIdAndPartReference drops
            // the entry again once the list empties.
            if (!_dictBodyDefIdToPartRef.TryGetValue(entityId, out List<MelmedexPartReference> partRefList))
            {
                partRefList = new List<MelmedexPartReference>();
                _dictBodyDefIdToPartRef.Add(entityId, partRefList);
            }
            // The list does not check for duplicates; a part already mapped was removed above.
            partRefList.Add(partReferenceImp);

            if (createDelta)
                _bodyInstanceDictDelta.BodyInstanceDictDeltas.Add(new BodyInstanceDictDelta()
                {
                    SCObjectId = entityId,
                    PartReference = partReferenceImp,
                    Type = DeltaType.PairAdded
                });
        }
        
        /// <summary>
        /// An empty id skips the list side, so only the reverse map is cleared. List.Remove drops
        /// only the first matching part. A removal is recorded whenever createDelta is set, even if
        /// the pair was not present.
        /// </summary>
        private void RemoveByObjectIdAndPartReference(SCObjectId entityId, MelmedexPartReference partReferenceImp, bool createDelta)
        {
            if (!entityId.IsEmpty)
            {
                if (_dictBodyDefIdToPartRef.TryGetValue(entityId, out List<MelmedexPartReference> partRefList))
                {
                    partRefList.Remove(partReferenceImp);
                    if (OblaLio.Collections.CollectionHelper.IsEmpty(partRefList))
                    {
                        _dictBodyDefIdToPartRef.Remove(entityId);
                    }
                }
            }
            
            if (_dictPartRefToBodyDefId.ContainsKey(partReferenceImp))
            {
                _dictPartRefToBodyDefId.Remove(partReferenceImp);
            }


            if (createDelta)
                _bodyInstanceDictDelta.BodyInstanceDictDeltas.Add(new BodyInstanceDictDelta()
                {
                    SCObjectId = entityId,
                    PartReference = partReferenceImp,
                    Type = DeltaType.PairRemoved
                });
        }

        /// <summary>
        /// Hands out the live pending delta object, which keeps growing until ResetDelta replaces
        /// it.
        /// </summary>
        public ICyroTraDelta Delta
        {
            get { return _bodyInstanceDictDelta; }
        }

        /// <summary>
        /// Replaces the object instead of clearing its list, so a delta taken earlier through Delta
        /// keeps its entries.
        /// </summary>
        public void ResetDelta()
        {
            _bodyInstanceDictDelta = new MelmedexBodyInstanceDictionaryDelta();
        }

        /// <summary>
        /// Other delta types are ignored. Reverse mode walks the entries last to first and undoes
        /// each one: a PairAdded is removed and a PairRemoved is re-added. Forward mode replays the
        /// entries in order. For example, undoing [Removed(A,p), Added(B,p)] removes p from B, then
        /// puts it back under A. Recording is off, so replay leaves the pending delta unchanged.
        /// </summary>
        public void ApplyDelta(ICyroTraDelta delta)
        {
            MelmedexBodyInstanceDictionaryDelta instanceDictDelta = delta as MelmedexBodyInstanceDictionaryDelta;
            if (instanceDictDelta == null)
                return;

            if (instanceDictDelta.DoApplyInReverse)
            {
                foreach (BodyInstanceDictDelta dictDelta in OblaLio.Collections.Walk.InReverse(instanceDictDelta.BodyInstanceDictDeltas))
                {
                    if (dictDelta.Type == DeltaType.PairAdded)
                    {
                        RemoveByObjectIdAndPartReference( dictDelta.SCObjectId, dictDelta.PartReference, false);
                    }
                    else
                        Add(dictDelta.SCObjectId, dictDelta.PartReference, false);
                }
            }
            else
            {
                foreach (BodyInstanceDictDelta dictDelta in instanceDictDelta.BodyInstanceDictDeltas)
                {
                    if (dictDelta.Type == DeltaType.PairRemoved)
                    {
                        RemoveByObjectIdAndPartReference(dictDelta.SCObjectId, dictDelta.PartReference, false);
                    }
                    else
                        Add(dictDelta.SCObjectId, dictDelta.PartReference, false);
                }
            }
        }
        enum DeltaType
        {
            PairAdded,
            PairRemoved
        }

        struct BodyInstanceDictDelta
        {
            public SCObjectId SCObjectId { get; set; }
            public MelmedexPartReference PartReference { get; set; }
            public DeltaType Type { get; set; }
        };
        /// <summary>
        /// Holds the recorded entries and the replay direction. A new delta defaults to reverse
        /// mode, so applying the pending delta undoes what it recorded.
        /// </summary>
        class MelmedexBodyInstanceDictionaryDelta : ICyroTraDelta
        {
            public MelmedexBodyInstanceDictionaryDelta()
            {
                DoApplyInReverse = true;
            }

            /// <summary>
            /// Shares the same entry list rather than a copy and flips only the direction, which
            /// turns the undo into a redo.
            /// </summary>
            public ICyroTraDelta GetReverseDelta()
            {
                MelmedexBodyInstanceDictionaryDelta instanceDictDelta = new MelmedexBodyInstanceDictionaryDelta();
                instanceDictDelta.BodyInstanceDictDeltas = BodyInstanceDictDeltas;
                instanceDictDelta.DoApplyInReverse = !DoApplyInReverse;
                return instanceDictDelta;
            }
            public bool IsEmpty()
            {
                if (!OblaLio.Collections.CollectionHelper.IsEmpty(BodyInstanceDictDeltas))
                    return false;
                return true;
            }
            public bool DoApplyInReverse { get; private set; }

            public List<BodyInstanceDictDelta> BodyInstanceDictDeltas = new List<BodyInstanceDictDelta>();
        }
        /// <summary>
        /// Written first by Save; Load reads it back.
        /// </summary>
        private const int CURRENTVERSION = 1;
        private readonly Dictionary<SCObjectId, List<MelmedexPartReference>> _dictBodyDefIdToPartRef;
        private readonly Dictionary<MelmedexPartReference, SCObjectId> _dictPartRefToBodyDefId;
        /// <summary>
        /// Set by the constructor and replaced by Load. GetDeletedEntities resolves ids against its
        /// Document.
        /// </summary>
        private ICyroTra _modelManager;
        private MelmedexBodyInstanceDictionaryDelta _bodyInstanceDictDelta;

    }
}
