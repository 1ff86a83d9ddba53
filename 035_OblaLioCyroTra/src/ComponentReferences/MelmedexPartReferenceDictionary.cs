/*
 * Keeps a two-way mapping between entity monikers and part references, and records every change as
 * a delta so that it can be undone or replayed. The public Add and remove methods work through two
 * private helpers, which update the forward map (moniker to one part reference) and the reverse
 * map (part reference to its moniker list) together. When asked, those helpers also append
 * PairAdded or PairRemoved entries to the current delta. ApplyDelta replays a delta through the
 * same helpers with recording turned off. Save and Load write the forward pairs to a binary stream
 * and read them back.
 */
using WelsaFen.ReferenceManager.COM;
using CyroTra.Utilities;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.Collections;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OblaLio.CyroTra.ComponentReferences
{
    /// <summary>
    ///     Maps between moniker and Part References
    ///     using a bidirectional dictionary
    /// </summary>
    public class MelmedexPartReferenceDictionary : IMelmedexPartReferenceDictionary, ICyroTraDeltaProvider
    {
        #region Member Variables

        /// <summary>
        /// Holds the changes made since construction or the last ResetDelta. The owner reads it
        /// through Delta and then resets it.
        /// </summary>
        private MelmedexPartReferenceDictionary.MelmedexPartModelManagerDelta _partRefDictDelta;
        /// <summary>
        /// Forward map: each moniker resolves to exactly one part reference.
        /// </summary>
        private readonly Dictionary<IMoniker, MelmedexPartReference> _dictMonikerToPartRef;
        /// <summary>
        /// Reverse map: each part reference lists the monikers that point to it. A key is removed
        /// as soon as its list becomes empty.
        /// </summary>
        private readonly Dictionary<MelmedexPartReference, IList<IMoniker>> _dictPartRefToMonikers;
        private ICyroTra _modelManager = null;
        #endregion

        #region Constructors

        public MelmedexPartReferenceDictionary(ICyroTra modelManager)
        {
            _modelManager = modelManager;
            // The comparers decide key equality for both maps, so lookups depend on them rather
            // than on reference identity.
            var monikerComparer = new global::CyroTra.Utilities.MonikerEqualityComparer();
            _dictMonikerToPartRef = new Dictionary<IMoniker, MelmedexPartReference>(monikerComparer);
            _dictPartRefToMonikers = new Dictionary<MelmedexPartReference, IList<IMoniker>>(new MelmedexModelerReference.MelmedexModelerReferenceComparator());
            _partRefDictDelta = new MelmedexPartModelManagerDelta();
        }

        #endregion

        #region IMelmedexPartReferenceDictionary Implementation

        public void Clear()
        {
            // Records a PairRemoved entry for every forward pair before the maps are emptied, so
            // that applying the delta in reverse can add every pair back.
            foreach (var kvp in _dictMonikerToPartRef)
            {

                PartReferenceDictDelta partRefDictDel = new PartReferenceDictDelta();
                partRefDictDel.Moniker = kvp.Key;
                partRefDictDel.PartReference = kvp.Value;
                partRefDictDel.Type = DeltaType.PairRemoved;
                _partRefDictDelta.PartReferenceDictDeltas.Add(partRefDictDel);
            }
            _dictMonikerToPartRef.Clear();
            _dictPartRefToMonikers.Clear();
        }

        /// <summary>
        /// Only the concrete MelmedexPartReference is accepted, because the dictionaries and deltas
        /// store that type. Any other implementation throws.
        /// </summary>
        public void Add(IMoniker entityMoniker, IMelmedexPartReference partReference)
        {
            var partReferenceImp = partReference as MelmedexPartReference;
            if (partReferenceImp == null)
            {
                throw new Exception("Not a valid Part Reference");
            }
            // Passes true, so each public add is recorded in the delta.
            Add(entityMoniker, partReferenceImp, true);
        }

        public void RemoveByPartReference(IMelmedexPartReference partReference)
        {
            var partReferenceImp = partReference as MelmedexPartReference;
            if (partReferenceImp == null)
            {
                throw new Exception("Not a valid Part Reference");
            }

            IList<IMoniker> ents;
            if (_dictPartRefToMonikers.TryGetValue(partReferenceImp, out ents) == true)
            {
                // Works on a copy because the helper removes monikers from this same list while it
                // loops over its input. Looping over the live list would make the enumerator throw
                // InvalidOperationException.
                var ents2 = new List<IMoniker>(ents);
                RemoveByMonikerAndPartReference(ents2, partReferenceImp, true);
            }
        }

        public void RemoveEntity(IMoniker entityMoniker)
        {
            // Throws when the moniker is not mapped, because the lookup then returns null.
            IMelmedexPartReference partRef = GetPartReferenceByEntity(entityMoniker);
            var partReferenceImp = GetPartReferenceByEntity(entityMoniker) as MelmedexPartReference;
            if (partReferenceImp == null)
            {
                throw new Exception("Not a valid Entity moniker");
            }

            RemoveByMonikerAndPartReference(new List<IMoniker>{entityMoniker}, partReferenceImp, true);
        }

        public void RemoveAllPartReferencesByAssemblyReference(IMelmedexAssemblyReference assemblyReference)
        {
            // Matches are gathered first and removed afterwards, because removing from the reverse
            // map while enumerating it would throw.
            var partsToDelete = new List<MelmedexPartReference>();
            foreach (var kvPair in _dictPartRefToMonikers)
            {
                var modelerPartRef = kvPair.Key;
                // Each part reference is matched by comparing the Id of its parent assembly
                // reference, as resolved through the model manager's part query.
                var partRef = _modelManager.ModelManagerQuery.PartQuery.GetParentAssemblyReference(modelerPartRef);
                if(partRef.Id == assemblyReference.Id)
                {
                    partsToDelete.Add(modelerPartRef);
                }
            }

            foreach(MelmedexPartReference partDel in partsToDelete)
            {
                RemoveByPartReference(partDel);
            }
        }

        public IMelmedexPartReference GetPartReferenceByEntity(IMoniker entityMoniker)
        {
            MelmedexPartReference partRef;
            // Returns null when the moniker is not mapped.
            _dictMonikerToPartRef.TryGetValue(entityMoniker, out partRef);
            return partRef;
        }

        public IList<IMoniker> GetEntityByPartReference(IMelmedexPartReference partReference)
        {
            var partReferenceImp = partReference as MelmedexPartReference;
            if (partReferenceImp == null)
            {
                throw new Exception("Not a valid Part Reference");
            }

            IList<IMoniker> ents;
            // Returns null when the part reference has no monikers.
            _dictPartRefToMonikers.TryGetValue(partReferenceImp, out ents);
            return ents;
        }

        public ICollection<IMelmedexPartReference> GetAllPartReferences()
        {
            // Returns a new list, so changes to it do not affect the dictionary.
            return _dictPartRefToMonikers.Keys.Cast<IMelmedexPartReference>().ToList();
        }

        public ICollection<IMoniker> GetDeletedEntities()
        {
            var deletedMonikers = new List<IMoniker>();

            // Treats a moniker as deleted when it resolves to none of these three: a nominal body,
            // a mesh or a beam with a non-null Definition. A moniker that resolves to nothing at
            // all is therefore reported as deleted too.
            foreach (var kvp in _dictMonikerToPartRef)
            {
                var moniker = kvp.Key;
                var nomBody = MonikerUtilities.MonikerResolveMaster(moniker, _modelManager.Document) as INominalBody;
                bool nomBodyValid = false;
                if (nomBody != null && nomBody.Definition != null)
                {
                    nomBodyValid = true;
                }

                var mesh = MonikerUtilities.MonikerResolveMaster(moniker, _modelManager.Document) as IMesh;
                bool meshBodyValid = false;
                if (mesh != null && mesh.Definition != null)
                {
                    meshBodyValid = true;
                }

                var beam = MonikerUtilities.MonikerResolveMaster(moniker, _modelManager.Document) as IBeam;
                bool beamBodyValid = false;
                if (beam != null && beam.Definition != null)
                {
                    beamBodyValid = true;
                }
                if (nomBodyValid == false && meshBodyValid == false && beamBodyValid == false)
                {
                    deletedMonikers.Add(moniker);
                }
            }
            return deletedMonikers;
        }

        public uint Count
        {
            // Counts distinct part references, not monikers. For example, three monikers sharing
            // one part reference give a Count of 1.
            get { return (uint)_dictPartRefToMonikers.Count; }
        }

        #endregion

        #region Delta

        public ICyroTraDelta Delta
        {
            get { return _partRefDictDelta; }
        }

        public void ResetDelta()
        {
            // Replaces the delta object rather than clearing it, so a delta handed out earlier
            // keeps its entries.
            _partRefDictDelta = new MelmedexPartModelManagerDelta();
        }

        public void ApplyDelta(ICyroTraDelta delta)
        {
            // A delta of any other type is ignored without error.
            var modelerDelta = delta as MelmedexPartModelManagerDelta;
            if (modelerDelta == null)
            {
                return;
            }

            // A newly recorded delta has DoApplyInReverse set to true, so applying it undoes it.
            // This branch walks the entries backwards and inverts each one: PairAdded becomes a
            // removal and PairRemoved becomes an add.
            if (modelerDelta.DoApplyInReverse)
            {
                foreach (var dictDelta in modelerDelta.PartReferenceDictDeltas.InReverse())
                {
                    if (dictDelta.Type == DeltaType.PairAdded)
                    {
                        // Passes false so that undoing a change does not itself append entries to
                        // the current delta.
                        RemoveByMonikerAndPartReference(new List<IMoniker> {dictDelta.Moniker}, dictDelta.PartReference, false);
                    }
                    else
                    {
                        Add(dictDelta.Moniker, dictDelta.PartReference, false);
                    }
                }
            }
            else
            {
                // Forward replay, used for a delta obtained from GetReverseDelta: entries are
                // applied in their recorded order and with their recorded meaning.
                foreach (var dictDelta in modelerDelta.PartReferenceDictDeltas)
                {
                    if (dictDelta.Type == DeltaType.PairAdded)
                    {
                        Add(dictDelta.Moniker, dictDelta.PartReference, false);
                    }
                    else
                    {
                        RemoveByMonikerAndPartReference(new List<IMoniker> { dictDelta.Moniker }, dictDelta.PartReference, false);
                    }
                }
            }
        }

        #endregion

        #region Serialization

        private const int CURRENTVERSION = 1;

        public void Save(BinaryWriter writer)
        {
            // Stream layout: an Int32 version, an Int32 pair count, then for each pair a moniker
            // string followed by the part reference's own serialized data.
            writer.Write(CURRENTVERSION);

            writer.Write(_dictMonikerToPartRef.Count);
            foreach (var kvp in _dictMonikerToPartRef)
            {
                var monikerString = MonikerUtilities.MonikerToString(kvp.Key);
                writer.Write(monikerString);
                kvp.Value.Save(writer);
            }
        }

        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            // Version is ignored...no more backwards compatibility support
            reader.ReadInt32();

            // The stored model manager is replaced by the one passed in, before any pairs are
            // read.
            _modelManager = modelManager;

            var count = reader.ReadInt32();
            for (int i = 0; i != count; ++i)
            {
                var moniker = MonikerUtilities.MonikerFromString(reader.ReadString());
                var partReference = new MelmedexPartReference();
                try
                {
                    // A part reference that fails to load is skipped, and its moniker is not
                    // added.
                    partReference.Load(reader, modelManager);
                }
                catch
                {
                    continue;
                }
                // Goes through the public Add, so every loaded pair is also recorded as a
                // PairAdded delta entry.
                Add(moniker, partReference);
            }
        }

        #endregion

        #region Helper Functions

        private struct PartReferenceDictDelta
        {
            public IMoniker Moniker { get; set; }

            public MelmedexPartReference PartReference { get; set; }
            
            public DeltaType Type { get; set; }
        }


        private class MelmedexPartModelManagerDelta : ICyroTraDelta
        {
            #region Constructors

            public MelmedexPartModelManagerDelta()
            {
                // Defaults to true so that applying a freshly recorded delta acts as undo.
                DoApplyInReverse = true;
            }

            #endregion

            public List<PartReferenceDictDelta> PartReferenceDictDeltas = new List<PartReferenceDictDelta>();
            public bool DoApplyInReverse { get; set; }

            public ICyroTraDelta GetReverseDelta()
            {
                var reverseDelta = new MelmedexPartModelManagerDelta();
                // The reverse delta refers to the same entry list, not a copy. Only the direction
                // flag differs, so entries added to either delta later are seen by both.
                reverseDelta.PartReferenceDictDeltas = PartReferenceDictDeltas;
                reverseDelta.DoApplyInReverse = !DoApplyInReverse;
                return reverseDelta;
            }

            public bool IsEmpty()
            {
                if (!PartReferenceDictDeltas.IsEmpty())
                {
                    return false;
                }
                return true;
            }
        }

        private enum DeltaType { PairAdded, PairRemoved };

        /// <summary>
        /// If the moniker is already mapped, the forward map keeps its old part reference, but the
        /// moniker is still appended to the new reference's list. Adding the same pair twice keeps
        /// a single copy of the moniker in the list.
        /// </summary>
        private void Add(IMoniker entityMoniker, MelmedexPartReference partReferenceImp, bool createDelta)
        {
            // When the moniker is already mapped, its existing part reference is kept here.
            if (!_dictMonikerToPartRef.ContainsKey(entityMoniker))
            {
                _dictMonikerToPartRef.Add(entityMoniker, partReferenceImp);
            }

            IList<IMoniker> ents;
            if (_dictPartRefToMonikers.TryGetValue(partReferenceImp, out ents) == false)
            {
                ents = new List<IMoniker>();
                _dictPartRefToMonikers.Add(partReferenceImp, ents);
            }
            if (!ents.Contains(entityMoniker))
            {
                ents.Add(entityMoniker);
            }

            // Update the dictionary delta
            if (createDelta)
            {
                PartReferenceDictDelta partRefDictDel = new PartReferenceDictDelta();
                partRefDictDel.Moniker = entityMoniker;
                partRefDictDel.PartReference = partReferenceImp;
                partRefDictDel.Type = DeltaType.PairAdded;
                _partRefDictDelta.PartReferenceDictDeltas.Add(partRefDictDel);
            }
        }

        private void RemoveByMonikerAndPartReference(IList<IMoniker> entityMonikers, MelmedexPartReference partReferenceImp, bool createDelta)
        {
            IList<IMoniker> ents;

            foreach (var entityMoniker in entityMonikers)
            {
                MelmedexPartReference modelerPartRef;
                if (_dictMonikerToPartRef.TryGetValue(entityMoniker, out modelerPartRef))
                {
                    // Compare IMelmedexPartReferences rather than Moniker
                    if (modelerPartRef.Equals(partReferenceImp))
                    {
                        _dictMonikerToPartRef.Remove(entityMoniker);
                    }
                }
            }

            // Deltas are recorded only when the part reference is in the reverse map, and then one
            // entry is recorded for every moniker passed in, even one that was not in its list.
            if (_dictPartRefToMonikers.TryGetValue(partReferenceImp, out ents) == true)
            {
                foreach (var entityMoniker in entityMonikers)
                {
                    ents.Remove(entityMoniker);

                    // Update delta 
                    if (createDelta)
                    {
                        PartReferenceDictDelta partRefDictDel = new PartReferenceDictDelta();
                        partRefDictDel.Moniker = entityMoniker;
                        partRefDictDel.PartReference = partReferenceImp;
                        partRefDictDel.Type = DeltaType.PairRemoved;
                        _partRefDictDelta.PartReferenceDictDeltas.Add(partRefDictDel);
                    }
                }
                // Example: part P lists [A, B]. Removing [A] leaves [B], and P stays. Removing [B]
                // then empties the list, so P is dropped from the reverse map.
                if (ents.IsEmpty())
                {
                    _dictPartRefToMonikers.Remove(partReferenceImp);
                }
            }
        }
        #endregion
    }
}
