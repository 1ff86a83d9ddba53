/*
 * Keeps named selections keyed by moniker, each with a name and a set of topology references, plus
 * a name-to-moniker index; every edit changes both dictionaries together. Each public change (Add,
 * Remove, UpdateTopologyReference, ChangeNamedSelectionName, Clear) appends entries to the current
 * delta. The private overloads take a createDelta flag, so ApplyDelta can replay entries without
 * recording them again. Callers read Delta, then call ResetDelta to start a fresh list. Save and
 * Load write and read the moniker map in the same field order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CyroTra.Utilities;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.Collections;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    /// <summary>
    /// The name index holds one moniker per name, so a name can belong to only one selection.
    /// Dictionary.Add throws ArgumentException whenever an operation would give a second moniker a
    /// name that is already in use.
    /// </summary>
    public class MelmedexNamedSelectionReferenceDictionary : IMelmedexNamedSelectionReferenceDictionary, ICyroTraDeltaProvider
    {
        // Store Name Selection information.
        private Dictionary<IMoniker, MelmedexNamedSelectionReference> _partReferenceAttributes;
        //Store NamedSelName to IMoniker
        private Dictionary<string, IMoniker> _namedSelNameToMoniker;

        /// <summary>
        /// Collects the change entries recorded since construction or the last ResetDelta. Each
        /// entry is one topology reference added or removed, or one rename.
        /// </summary>
        private MelmedexNamedSelectionModelManagerDelta _partAttributeRefDictDelta;
        /// <summary>
        /// Written as the first Int32 of Save's output; Load reads that value and discards it.
        /// </summary>
        private const int CURRENTVERSION = 1;

        public MelmedexNamedSelectionReferenceDictionary()
        {
            // Monikers are compared with MonikerEqualityComparer rather than default equality, so
            // two moniker objects that the comparer treats as equal map to the same selection.
            _partReferenceAttributes = new Dictionary<IMoniker, MelmedexNamedSelectionReference>(new MonikerEqualityComparer());
            _namedSelNameToMoniker = new Dictionary<string, IMoniker>();
            _partAttributeRefDictDelta = new MelmedexNamedSelectionModelManagerDelta();
        }

        public void Clear()
        {
            // One PairRemoved entry is recorded per topology reference before the dictionaries are
            // emptied, so undoing the delta re-adds every pair and rebuilds each selection under
            // its recorded name. A selection holding no references records nothing here.
            foreach (var partReferenceAttribute in _partReferenceAttributes)
            {
                foreach (IMelmedexTopologyReference topoRef in partReferenceAttribute.Value.TopologyReferences)
                {
                    _partAttributeRefDictDelta.NamedSelectionReferenceDictDeltas.Add(new NamedSelectionReferenceDictDelta
                    {
                        Moniker = partReferenceAttribute.Key,
                        Name = partReferenceAttribute.Value.Name,
                        TopologyReference = topoRef,
                        Type = DeltaType.PairRemoved
                    });
                }
            }
            _partReferenceAttributes.Clear();
            _namedSelNameToMoniker.Clear();
        }

        public IMelmedexNamedSelectionReference Add(IMoniker moniker, string name, IMelmedexTopologyReference topologyReference)
        {
            var reference = topologyReference as MelmedexTopologyReference;
            if (reference == null)
            {
                // Only the concrete MelmedexTopologyReference is accepted here, although the private
                // overload takes the interface.
                throw new Exception("Not a valid Attribute Reference");
            }

            // Passing true records a PairAdded entry. For a moniker that already exists, the
            // reference joins its set and the selection takes on the given name.
            return Add(moniker, name, reference, true);
        }

        public string ChangeNamedSelectionName(IMoniker moniker, string newName, out HashSet<uint> partReferences)
        {
            // Passing true makes the private overload record a NameChanged entry and fill
            // partReferences with the PartId of each of the selection's topology references. An
            // unknown moniker returns an empty string and an empty set.
            return ChangeNamedSelectionName(moniker, newName, out partReferences, true);
        }

        /// <summary>
        /// Replaces a selection's topology set and reports the difference as two sets. For example,
        /// current {A, B} and new {B, C} give removed {A} and added {C}. The indexer throws
        /// KeyNotFoundException for an unknown moniker. An empty new set leaves the selection
        /// registered with no references, unlike the removal path used by Remove.
        /// </summary>
        public void UpdateTopologyReference(IMoniker moniker, HashSet<IMelmedexTopologyReference> topologyReferences, out HashSet<IMelmedexTopologyReference> addedTopologyReferences, out HashSet<IMelmedexTopologyReference> removedTopologyReferences)
        {
            var attributeReference = _partReferenceAttributes[moniker];
            // Both differences are computed from the old set before the assignment below replaces
            // it; computing them afterwards would give two empty sets.
            removedTopologyReferences = new HashSet<IMelmedexTopologyReference>(attributeReference.TopologyReferences);
            removedTopologyReferences.ExceptWith(topologyReferences);

            addedTopologyReferences = new HashSet<IMelmedexTopologyReference>(topologyReferences);
            addedTopologyReferences.ExceptWith(attributeReference.TopologyReferences);

            attributeReference.TopologyReferences = topologyReferences;

            // Removals are recorded before additions, and undo walks the entries backwards. So the
            // added references are taken out first and the removed ones are put back after. If
            // taking them out empties the set, the selection is dropped and then recreated from
            // the recorded name.
            foreach (var removedTopologyReference in removedTopologyReferences)
            {
                _partAttributeRefDictDelta.NamedSelectionReferenceDictDeltas.Add(new NamedSelectionReferenceDictDelta
                {
                    Moniker = moniker,
                    Name = attributeReference.Name,
                    TopologyReference = removedTopologyReference, 
                    Type = DeltaType.PairRemoved
                });
            }

            foreach (var addedTopologyReference in addedTopologyReferences)
            {
                _partAttributeRefDictDelta.NamedSelectionReferenceDictDeltas.Add(new NamedSelectionReferenceDictDelta
                {
                    Moniker = moniker,
                    Name = attributeReference.Name,
                    TopologyReference = addedTopologyReference,
                    Type = DeltaType.PairAdded
                });
            }
        }

        /// <summary>
        /// Returns null for an unknown moniker, whereas GetMonikerFromName throws
        /// KeyNotFoundException for an unknown name.
        /// </summary>
        public IMelmedexNamedSelectionReference GetNamedSelectionReference(IMoniker moniker)
        {
            MelmedexNamedSelectionReference selreference;
            if (_partReferenceAttributes.TryGetValue(moniker, out selreference))
            {
                return selreference;
            }

            return null;
        }

        public IMoniker GetMonikerFromName(string namedSelName)
        {
            return _namedSelNameToMoniker[namedSelName];
        }

        public void Remove(IMoniker moniker, IMelmedexTopologyReference topologyReference)
        {
            var reference = topologyReference as MelmedexTopologyReference;
            if (reference == null)
            {
                throw new Exception("Not a valid Attribute Reference");
            }
            RemoveByAttributeAndPartReference(moniker, reference, true);
        }

        /// <summary>
        /// Builds a name-keyed snapshot with a new list per selection, so callers can change those
        /// lists without touching the stored sets.
        /// </summary>
        public IDictionary<string, IList<IMelmedexTopologyReference>> GetAllNamedSelections()
        {
            IDictionary<string, IList<IMelmedexTopologyReference>> dic = new Dictionary<string, IList<IMelmedexTopologyReference>>();

            foreach (var partReferenceAttribute in _partReferenceAttributes)
            {
                dic.Add(partReferenceAttribute.Value.Name, new List<IMelmedexTopologyReference>(partReferenceAttribute.Value.TopologyReferences));
            }

            return dic;
        }

        public uint Count
        {
            get
            {
                // Counted from the name index, which has one entry per selection as long as both
                // dictionaries are edited together.
                return (uint) _namedSelNameToMoniker.Count;
            }
        }

        public ICyroTraDelta Delta
        {
            get { return _partAttributeRefDictDelta; }
        }

        /// <summary>
        /// Starts a new delta object instead of clearing the list, so a delta already handed out
        /// through Delta keeps its entries.
        /// </summary>
        public void ResetDelta()
        {
            _partAttributeRefDictDelta = new MelmedexNamedSelectionModelManagerDelta();
        }

        /// <summary>
        /// Input of any other delta type is ignored. With DoApplyInReverse set, the default for a
        /// recorded delta, the entries are walked last to first and each is inverted. PairAdded
        /// removes the pair, PairRemoved adds it back, and a rename restores OldName. Undo also
        /// passes createDelta false.
        /// </summary>
        public void ApplyDelta(ICyroTraDelta delta)
        {
            var namedSelDelta = delta as MelmedexNamedSelectionModelManagerDelta;
            if (namedSelDelta == null)
            {
                return;
            }
            if (namedSelDelta.DoApplyInReverse)
            {
                foreach (var partAttrDelta in Walk.InReverse(namedSelDelta.NamedSelectionReferenceDictDeltas))
                {
                    if (partAttrDelta.Type == DeltaType.PairAdded)
                    {
                        // An entry's Type decides its cast. In this class, PairAdded and
                        // PairRemoved entries are only created as
                        // NamedSelectionReferenceDictDelta, and NameChanged entries only as
                        // NamedSelectionNameChangeDictDelta.
                        var refDelta = partAttrDelta as NamedSelectionReferenceDictDelta;
                        RemoveByAttributeAndPartReference(refDelta.Moniker, refDelta.TopologyReference, false);
                    }
                    else if (partAttrDelta.Type == DeltaType.PairRemoved)
                    {
                        var refDelta = partAttrDelta as NamedSelectionReferenceDictDelta;
                        Add(refDelta.Moniker, refDelta.Name, refDelta.TopologyReference, false);
                    }
                    else //name change
                    {
                        var nameChangeDelta = partAttrDelta as NamedSelectionNameChangeDictDelta;
                        HashSet<uint> partReferences;
                        // The out set is not used here; with createDelta false it stays empty
                        // anyway.
                        ChangeNamedSelectionName(nameChangeDelta.Moniker, nameChangeDelta.OldName, out partReferences, false);
                    }
                }
            }
            else
            {
                // Redo walks the list in recorded order, and every step passes createDelta false so
                // replay records nothing new.
                foreach (var partAttrDelta in namedSelDelta.NamedSelectionReferenceDictDeltas)
                {
                    // Each entry is applied as it first happened: PairRemoved removes the pair,
                    // PairAdded adds it, and a rename moves to NewName.
                    if (partAttrDelta.Type == DeltaType.PairRemoved)
                    {
                        var refDelta = partAttrDelta as NamedSelectionReferenceDictDelta;
                        RemoveByAttributeAndPartReference(refDelta.Moniker, refDelta.TopologyReference, false);
                    }
                    else if (partAttrDelta.Type == DeltaType.PairAdded)
                    {
                        var refDelta = partAttrDelta as NamedSelectionReferenceDictDelta;
                        Add(refDelta.Moniker, refDelta.Name, refDelta.TopologyReference, false);
                    }
                    else //name change
                    {
                        var nameChangeDelta = partAttrDelta as NamedSelectionNameChangeDictDelta;
                        HashSet<uint> partReferences;
                        ChangeNamedSelectionName(nameChangeDelta.Moniker, nameChangeDelta.NewName, out partReferences, false);
                    }
                }
            }
        }

        /// <summary>
        /// Layout: Int32 version, Int32 count, then for each selection the moniker as a
        /// length-prefixed string followed by whatever the selection's own Save writes. The pending
        /// delta is not written.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            writer.Write(_partReferenceAttributes.Count);

            foreach (var referenceAttribute in _partReferenceAttributes)
            {
                writer.Write(referenceAttribute.Key.MonikerToString());
                referenceAttribute.Value.Save(writer);
            }
        }

        /// <summary>
        /// Adds to the existing dictionaries without clearing them and without recording a delta.
        /// On a non-empty instance, a moniker or name already present makes Dictionary.Add throw.
        /// </summary>
        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            reader.ReadInt32(); // pick up file version

            var refAttributeCount = reader.ReadInt32();
            for (int i = 0; i != refAttributeCount; ++i)
            {
                var partMonikerStr = reader.ReadString();
                var partMoniker = partMonikerStr.MonikerFromString();
                var referenceAttribute = new MelmedexNamedSelectionReference();
                referenceAttribute.Load(reader, modelManager);
                _partReferenceAttributes.Add(partMoniker, referenceAttribute);
                // Filling the name index for each entry keeps GetMonikerFromName, Count and
                // renames consistent with what Add would have built.
                _namedSelNameToMoniker.Add(referenceAttribute.Name, partMoniker);
            }
        }
        #region private methods

        /// <summary>
        /// A new moniker gets a new selection under the given name; an existing one gets the
        /// reference added to its set. In both cases a PairAdded entry is recorded when createDelta
        /// is true.
        /// </summary>
        private MelmedexNamedSelectionReference Add(IMoniker moniker, string name, IMelmedexTopologyReference topologyReference, bool createDelta)
        {
            MelmedexNamedSelectionReference reference;
            if (!_partReferenceAttributes.TryGetValue(moniker, out reference))
            {
                reference = new MelmedexNamedSelectionReference(name, topologyReference, moniker);

                _partReferenceAttributes.Add(moniker, reference);
                _namedSelNameToMoniker.Add(name, moniker);
            }
            else
            {
                if (reference.Name != name)
                {
                    // The new name is added to the index before the old one is removed. If another
                    // selection already owns the new name, Add throws while the index, the name
                    // and the set are still unchanged.
                    _namedSelNameToMoniker.Add(name, moniker);
                    _namedSelNameToMoniker.Remove(reference.Name);
                }
                reference.TopologyReferences.Add(topologyReference);
            }
            // This overwrites the stored name even for an existing moniker, and the name index is
            // moved to the new name with it.
            reference.Name = name;

            if (createDelta)
            {
                _partAttributeRefDictDelta.NamedSelectionReferenceDictDeltas.Add(new NamedSelectionReferenceDictDelta
                {
                    Moniker = moniker,
                    Name = name,
                    TopologyReference = topologyReference,
                    Type = DeltaType.PairAdded
                });
            }

            return reference;
        }

        /// <summary>
        /// Does nothing, and records nothing, when the moniker is unknown or the reference is not
        /// in its set. Each recorded entry therefore describes a pair that really left the set.
        /// </summary>
        private void RemoveByAttributeAndPartReference(IMoniker moniker, IMelmedexTopologyReference topologyReference, bool createDelta)
        {
            MelmedexNamedSelectionReference reference;
            if (!_partReferenceAttributes.TryGetValue(moniker, out reference))
            {
                return;
            }

            // The selection is dropped from both dictionaries when its last topology reference is
            // removed.
            if (!(reference.TopologyReferences.Remove(topologyReference)))
            {
                return;
            }

            if (reference.TopologyReferences.Count == 0)
            {
                _partReferenceAttributes.Remove(moniker);
                // Removed by reference.Name, which still holds the current name because the
                // selection object is only dropped from the map, not altered.
                _namedSelNameToMoniker.Remove(reference.Name);
            }

            // The recorded Name lets undo recreate the selection under that name even after it was
            // dropped above.
            if (createDelta)
            {
                _partAttributeRefDictDelta.NamedSelectionReferenceDictDeltas.Add(new NamedSelectionReferenceDictDelta
                {
                    Moniker = moniker,
                    Name = reference.Name,
                    TopologyReference = topologyReference,
                    Type = DeltaType.PairRemoved
                });
            }
        }

        private string ChangeNamedSelectionName(IMoniker moniker, string newName, out HashSet<uint> partReferences, bool createDelta)
        {
            partReferences = new HashSet<uint>();

            MelmedexNamedSelectionReference reference;
            if (!_partReferenceAttributes.TryGetValue(moniker, out reference))
            {
                return string.Empty;
            }

            var oldName = reference.Name;
            // The index is updated first. Add throws if newName is already used by another
            // selection, and then nothing has been changed.
            if (oldName != newName)
            {
                _namedSelNameToMoniker.Add(newName, moniker);
                _namedSelNameToMoniker.Remove(oldName);
            }
            reference.Name = newName;
            if (createDelta)
            {
                // PartIds are gathered only when a delta is recorded, so a replay from ApplyDelta
                // returns an empty set. Repeated PartIds collapse into one because partReferences
                // is a HashSet.
                foreach (IMelmedexTopologyReference topologyReference in reference.TopologyReferences)
                {
                    partReferences.Add(topologyReference.PartId);
                }

                _partAttributeRefDictDelta.NamedSelectionReferenceDictDeltas.Add(new NamedSelectionNameChangeDictDelta
                {
                    Moniker = moniker,
                    OldName = oldName,
                    NewName = newName,
                    Type = DeltaType.NameChanged
                });
            }

            // Returns the name held before the call, which equals newName when nothing changed.
            return oldName;
        }
        #endregion

        #region ICyroTraDelta

        /// <summary>
        /// The common shape of entries in the delta list; Type tells ApplyDelta which concrete
        /// class an entry is.
        /// </summary>
        private interface INamedSelectionReferenceDictDelta
        {
            DeltaType Type { get; set; }
        }

        private class NamedSelectionReferenceDictDelta : INamedSelectionReferenceDictDelta
        {
            public IMoniker Moniker { get; set; }
            public IMelmedexTopologyReference TopologyReference { get; set; }
            public string Name { get; set; }
            public DeltaType Type { get; set; }
        }

        private class NamedSelectionNameChangeDictDelta : INamedSelectionReferenceDictDelta
        {
            public IMoniker Moniker { get; set; }
            public string OldName { get; set; }
            public string NewName { get; set; }
            public DeltaType Type { get; set; }
        }

        private class MelmedexNamedSelectionModelManagerDelta : ICyroTraDelta
        {
            public List<INamedSelectionReferenceDictDelta> NamedSelectionReferenceDictDeltas = new List<INamedSelectionReferenceDictDelta>();

            /// <summary>
            /// True for a delta recorded by this class, so applying it undoes the changes.
            /// GetReverseDelta flips the flag to get the redo form.
            /// </summary>
            public bool DoApplyInReverse { get; private set; }
            public MelmedexNamedSelectionModelManagerDelta()
            {
                DoApplyInReverse = true;
            }
            public ICyroTraDelta GetReverseDelta()
            {
                // The reverse delta shares the same list object rather than a copy, so entries
                // appended to the original afterwards also appear in the reverse.
                return new MelmedexNamedSelectionModelManagerDelta
                {
                    NamedSelectionReferenceDictDeltas = NamedSelectionReferenceDictDeltas,
                    DoApplyInReverse = !(DoApplyInReverse)
                };
            }

            public bool IsEmpty()
            {
                // Empty means no entry has been recorded since this delta object was created.
                if (!(NamedSelectionReferenceDictDeltas.IsEmpty()))
                {
                    return false;
                }
                return true;
            }
        }

        private enum DeltaType
        {
            PairAdded,
            PairRemoved,
            NameChanged
        }

        #endregion
    }
}
