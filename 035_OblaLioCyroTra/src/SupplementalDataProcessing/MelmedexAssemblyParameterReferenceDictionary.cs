/*
 * Keeps a map from assembly references to lists of parameter references and records each change
 * made through its public members as an undoable delta. The public Add and Remove cast the
 * interface arguments to the concrete types. They then call private workers that edit the
 * dictionary and, when asked, append a PairAdded or PairRemoved entry to the current delta.
 * ApplyDelta feeds a stored delta back through the same workers with recording off, either
 * inverting the changes or repeating them according to the delta's direction flag. Save and Load
 * write and read a versioned binary layout of each assembly reference followed by its parameter
 * references.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.Collections;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    /// <summary>
    /// Also acts as a delta provider, so callers can take Delta, keep it, and later hand it to
    /// ApplyDelta to undo or redo the pair changes made since the last ResetDelta.
    /// </summary>
    public class MelmedexAssemblyParameterReferenceDictionary : IMelmedexAssemblyParameterReferenceDictionary,
        ICyroTraDeltaProvider
    {
        /// <summary>
        /// A key is removed together with its last parameter, so any list present holds at least
        /// one entry. The same parameter object may appear twice in a list because adding does not
        /// check for duplicates.
        /// </summary>
        private Dictionary<MelmedexAssemblyReference, List<MelmedexParameterReference>> _assemblyReferenceParameters;
        /// <summary>
        /// Changes recorded since construction or the last ResetDelta, in the order they were made.
        /// </summary>
        private MelmedexAssemblyParameterModelManagerDelta _assemblyRefParamDictDelta;

        /// <summary>
        /// CURRENTVERSION needs to be increased whenever a file save version is changed
        /// </summary>
        private const int CURRENTVERSION = 1;

        public MelmedexAssemblyParameterReferenceDictionary()
        {
            // Assembly keys are matched with MelmedexModelerReferenceComparator rather than
            // default object equality, so whether two assembly objects share one entry is decided
            // by that comparer.
            _assemblyReferenceParameters =
                new Dictionary<MelmedexAssemblyReference, List<MelmedexParameterReference>>(
                    new MelmedexModelerReference.MelmedexModelerReferenceComparator());
            _assemblyRefParamDictDelta = new MelmedexAssemblyParameterModelManagerDelta();
        }

        /// <summary>
        /// Records a PairRemoved change for every stored pair before emptying the map, so undoing
        /// the delta puts all pairs back. The delta itself is not reset here.
        /// </summary>
        public void Clear()
        {
            foreach (var item in _assemblyReferenceParameters)
            {
                foreach (var paramRef in item.Value)
                {
                    _assemblyRefParamDictDelta.AssemblyParameterReferenceDictDeltas.Add(
                        new AssemblyParameterReferenceDictDelta
                        {
                            AssemblyReference = item.Key,
                            ParameterReference = paramRef,
                            Type = DeltaType.PairRemoved
                        });
                }
            }

            _assemblyReferenceParameters.Clear();
        }

        /// <summary>
        /// Throws a plain Exception when either argument is not the concrete reference type,
        /// because the map and the deltas hold only concrete references. Otherwise it adds the pair
        /// and records a PairAdded change.
        /// </summary>
        public void Add(IMelmedexAssemblyReference assemblyReference, IMelmedexParameterReference parameterReference)
        {
            var assemblyRefImp = assemblyReference as MelmedexAssemblyReference;
            if (assemblyRefImp is null)
            {
                throw new Exception("Not a valid Assembly Reference");
            }

            var paramRefImp = parameterReference as MelmedexParameterReference;
            if (paramRefImp is null)
            {
                throw new Exception("Not a valid Parameter Reference");
            }

            Add(paramRefImp, assemblyRefImp, true);
        }

        /// <summary>
        /// Uses the same type checks as Add. It removes the first list entry that is the very same
        /// parameter object and records PairRemoved only if one was found; an absent pair is
        /// ignored silently.
        /// </summary>
        public void Remove(IMelmedexAssemblyReference assemblyReference, IMelmedexParameterReference parameterReference)
        {
            var assemblyRefImp = assemblyReference as MelmedexAssemblyReference;
            if (assemblyRefImp is null)
            {
                throw new Exception("Not a valid Assembly Reference");
            }

            var paramRefImp = parameterReference as MelmedexParameterReference;
            if (paramRefImp is null)
            {
                throw new Exception("Not a valid Parameter Reference");
            }

            RemoveByParameterAndAssemblyReference(paramRefImp, assemblyRefImp, true);
        }

        /// <summary>
        /// Iterates the fresh list returned by GetParametersByAssemblyReference, so removing pairs
        /// from the stored list does not disturb the loop. Each removal is recorded as its own
        /// PairRemoved change.
        /// </summary>
        public void RemoveParametersByAssemblyReference(IMelmedexAssemblyReference assemblyReference)
        {
            ICollection<IMelmedexParameterReference> parameters = GetParametersByAssemblyReference(assemblyReference);
            foreach (var paramRef in parameters)
            {
                Remove(assemblyReference, paramRef);
            }
        }

        /// <summary>
        /// Builds a new list on every call, so callers cannot change the map through it. An
        /// assembly with no pairs gives an empty list rather than null.
        /// </summary>
        public ICollection<IMelmedexParameterReference> GetParametersByAssemblyReference(
            IMelmedexAssemblyReference assemblyReference)
        {
            var assemblyRefImp = assemblyReference as MelmedexAssemblyReference;
            if (assemblyRefImp is null)
            {
                throw new Exception("Not a valid Assembly Reference");
            }

            if (_assemblyReferenceParameters.TryGetValue(assemblyRefImp, out var references))
            {
                return references.Cast<IMelmedexParameterReference>().ToList();
            }

            return new List<IMelmedexParameterReference>();
        }

        /// <summary>
        /// Counts pairs, not assemblies. For example, assemblies holding 3 and 2 parameters give 5,
        /// and a duplicated pair counts twice.
        /// </summary>
        public uint Count
        {
            get
            {
                uint count = 0;
                foreach (var item in _assemblyReferenceParameters)
                {
                    var references = item.Value;
                    count += (uint)references.Count;
                }

                return count;
            }
        }

        /// <summary>
        /// The layout is the version int, the assembly count int, then for each assembly its own
        /// saved data, an int count of its parameters and each parameter's saved data. Load reads
        /// back the same sequence.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            // write the number of assembly references and their parameter references
            writer.Write(_assemblyReferenceParameters.Count);
            foreach (var item in _assemblyReferenceParameters)
            {
                MelmedexAssemblyReference assemblyRef = item.Key;
                if (assemblyRef is null)
                    continue;

                assemblyRef.Save(writer);

                // write the number of parameter references tied to this assembly
                writer.Write(item.Value.Count);
                foreach (var paramRef in item.Value)
                {
                    paramRef.Save(writer);
                }
            }
        }

        /// <summary>
        /// Reads the layout written by Save and rebuilds the pairs through the public Add. Each
        /// loaded pair is therefore also recorded as PairAdded until ResetDelta, and it is appended
        /// to any pairs already present.
        /// </summary>
        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            // read the version of the file
            int fileVersion = reader.ReadInt32();

            // determine how many assembly references to read
            int assemblyRefsCount = reader.ReadInt32();
            for (int i = 0; i != assemblyRefsCount; ++i)
            {
                MelmedexAssemblyReference assemblyRef = new MelmedexAssemblyReference();
                assemblyRef.Load(reader, modelManager);

                // determine how many parameter references to read
                int paramRefsCount = reader.ReadInt32();
                for (int j = 0; j != paramRefsCount; ++j)
                {
                    MelmedexParameterReference paramRef = new MelmedexParameterReference();
                    // The owning assembly reference is passed into each parameter's Load.
                    paramRef.Load(reader, modelManager, assemblyRef);
                    Add(assemblyRef, paramRef);
                }
            }
        }

        /// <summary>
        /// Returns the live delta object, so changes made afterwards keep appending to what the
        /// caller holds until ResetDelta swaps in a new one.
        /// </summary>
        public ICyroTraDelta Delta => _assemblyRefParamDictDelta;

        private enum DeltaType
        {
            PairAdded,
            PairRemoved
        }

        /// <summary>
        /// A value type describing one recorded change: the pair, and whether it was added or
        /// removed.
        /// </summary>
        private struct AssemblyParameterReferenceDictDelta
        {
            public MelmedexAssemblyReference AssemblyReference { get; set; }
            public MelmedexParameterReference ParameterReference { get; set; }
            public DeltaType Type { get; set; }
        }

        /// <summary>
        /// The delta handed out to callers, holding the ordered change list and the direction flag
        /// that ApplyDelta reads.
        /// </summary>
        private class MelmedexAssemblyParameterModelManagerDelta : ICyroTraDelta
        {
            /// <summary>
            /// This is true for a newly recorded delta, meaning ApplyDelta undoes it. Only
            /// GetReverseDelta produces a false value.
            /// </summary>
            public bool DoApplyInReverse { get; private set; }

            public List<AssemblyParameterReferenceDictDelta>
                AssemblyParameterReferenceDictDeltas =
                    new List<AssemblyParameterReferenceDictDelta>();

            public MelmedexAssemblyParameterModelManagerDelta()
            {
                DoApplyInReverse = true;
            }

            /// <summary>
            /// Builds a delta over the same change list with the direction flipped, so applying it
            /// redoes what applying this one undid. Because the list is shared, entries later added
            /// to either list appear in both.
            /// </summary>
            public ICyroTraDelta GetReverseDelta()
            {
                MelmedexAssemblyParameterModelManagerDelta reverseDelta =
                    new MelmedexAssemblyParameterModelManagerDelta
                    {
                        AssemblyParameterReferenceDictDeltas = AssemblyParameterReferenceDictDeltas,
                        DoApplyInReverse = !this.DoApplyInReverse
                    };
                return reverseDelta;
            }

            /// <summary>
            /// Reports non-empty once any change is recorded, as judged by CollectionHelper.IsEmpty
            /// on the change list.
            /// </summary>
            public bool IsEmpty()
            {
                if (!CollectionHelper.IsEmpty(AssemblyParameterReferenceDictDeltas))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Starts a fresh delta, while a delta already handed out through Delta keeps its recorded
        /// changes.
        /// </summary>
        public void ResetDelta()
        {
            _assemblyRefParamDictDelta = new MelmedexAssemblyParameterModelManagerDelta();
        }

        /// <summary>
        /// Workers are called with createDelta false, so replaying a delta is not itself recorded
        /// into the current one.
        /// </summary>
        public void ApplyDelta(ICyroTraDelta delta)
        {
            // A delta of any other type is ignored without error.
            if (!(delta is MelmedexAssemblyParameterModelManagerDelta assemblyParametermodelManagerDelta))
            {
                return;
            }

            // Undo: entries are visited through Walk.InReverse and each one is inverted, so an
            // added pair is removed and a removed pair is re-added.
            if (assemblyParametermodelManagerDelta.DoApplyInReverse)
            {
                foreach (AssemblyParameterReferenceDictDelta refParamChange in Walk.InReverse(
                    assemblyParametermodelManagerDelta.AssemblyParameterReferenceDictDeltas))
                {
                    if (refParamChange.Type == DeltaType.PairAdded)
                    {
                        RemoveByParameterAndAssemblyReference(refParamChange.ParameterReference,
                            refParamChange.AssemblyReference, false);
                    }
                    else
                    {
                        Add(refParamChange.ParameterReference, refParamChange.AssemblyReference, false);
                    }
                }
            }
            else
            {
                // Redo: changes are replayed in recorded order, exactly as made. For example,
                // [PairAdded p, PairRemoved p] first adds p and then removes it, leaving no pair.
                foreach (AssemblyParameterReferenceDictDelta refParamChange in
                    assemblyParametermodelManagerDelta.AssemblyParameterReferenceDictDeltas)
                {
                    if (refParamChange.Type == DeltaType.PairAdded)
                    {
                        Add(refParamChange.ParameterReference, refParamChange.AssemblyReference, false);
                    }
                    else
                    {
                        RemoveByParameterAndAssemblyReference(refParamChange.ParameterReference,
                            refParamChange.AssemblyReference, false);
                    }
                }
            }
        }

        /// <summary>
        /// Private worker shared by the public Add and by delta replay. It creates the list on an
        /// assembly's first pair and appends without a duplicate check.
        /// </summary>
        private void Add(MelmedexParameterReference parameterReferenceImp,
            MelmedexAssemblyReference assemblyReferenceImp,
            bool createDelta)
        {
            if (!_assemblyReferenceParameters.TryGetValue(assemblyReferenceImp, out var references))
            {
                references = new List<MelmedexParameterReference>();
                _assemblyReferenceParameters.Add(assemblyReferenceImp, references);
            }

            references.Add(parameterReferenceImp);

            if (createDelta)
            {
                AssemblyParameterReferenceDictDelta addSelDataDict = new AssemblyParameterReferenceDictDelta
                {
                    AssemblyReference = assemblyReferenceImp,
                    ParameterReference = parameterReferenceImp,
                    Type = DeltaType.PairAdded
                };
                _assemblyRefParamDictDelta.AssemblyParameterReferenceDictDeltas.Add(addSelDataDict);
            }
        }

        /// <summary>
        /// Private worker shared by the public Remove and by delta replay. It returns quietly when
        /// the assembly has no entry.
        /// </summary>
        private void RemoveByParameterAndAssemblyReference(MelmedexParameterReference parameterReferenceImp,
            MelmedexAssemblyReference assemblyReferenceImp, bool createDelta)
        {
            if (!_assemblyReferenceParameters.TryGetValue(assemblyReferenceImp, out var references))
            {
                // can not remove it, as it does not exist
                return;
            }

            for (int i = 0; i != references.Count; ++i)
            {
                // The match is by object identity, so an equal but distinct parameter object is
                // not removed.
                if (ReferenceEquals(references[i], parameterReferenceImp))
                {
                    references.RemoveAt(i);
                    // Replay records nothing. Either way the loop ends at the first match, so only
                    // one copy of a duplicated pair is removed.
                    if (!createDelta)
                    {
                        break;
                    }

                    AssemblyParameterReferenceDictDelta removeSelDataDeltaDict =
                        new AssemblyParameterReferenceDictDelta
                        {
                            AssemblyReference = assemblyReferenceImp,
                            ParameterReference = parameterReferenceImp,
                            Type = DeltaType.PairRemoved
                        };
                    _assemblyRefParamDictDelta.AssemblyParameterReferenceDictDeltas.Add(removeSelDataDeltaDict);
                    break;
                }
            }

            // Dropping the key with its last pair keeps every stored list non-empty.
            if (references.Count == 0)
            {
                _assemblyReferenceParameters.Remove(assemblyReferenceImp);
            }
        }
    }
}
