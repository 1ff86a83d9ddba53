/*
 * Keeps a one-to-one mapping between entity monikers and assembly references, held in two
 * dictionaries, one for each lookup direction. Public add, remove and clear calls also append add
 * or remove records to a pending delta. Undo and redo code fetches that delta through Delta,
 * replays it through ApplyDelta and discards it through ResetDelta. Replay calls the private add
 * and remove helpers with recording switched off, so applying a delta never grows the pending one.
 * Save writes each pair as moniker text followed by the reference's own serialized form, and Load
 * reads them back in that order.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OblaLio.CyroTra.ComponentReferences
{
    public class MelmedexAssemblyReferenceDictionary : IMelmedexAssemblyReferenceDictionary, ICyroTraDeltaProvider
    {
        public MelmedexAssemblyReferenceDictionary()
        {
            // Monikers are matched by MonikerEqualityComparer and references by
            // MelmedexModelerReferenceComparator, not by the types' default equality. Removals
            // reach both sides only if these comparers agree with the keys stored earlier.
            global::CyroTra.Utilities.MonikerEqualityComparer monikerEqual = new global::CyroTra.Utilities.MonikerEqualityComparer();
            _dictMonikerToAssemblyRef = new Dictionary<IMoniker, MelmedexAssemblyReference>(monikerEqual);
            _dictAssemblyRefToMonikers = new Dictionary<MelmedexAssemblyReference, IMoniker>(new MelmedexModelerReference.MelmedexModelerReferenceComparator());
            _assmRefDictDeltas = new MelmedexAssemblyModelManagerDelta();
        }

        /// <summary>
        /// Records a PairRemoved entry for every pair before emptying both maps, so applying the
        /// pending delta in reverse re-adds them all. The pairs are taken from the moniker map.
        /// </summary>
        public void Clear()
        {
            foreach (KeyValuePair<IMoniker, MelmedexAssemblyReference> kvp in _dictMonikerToAssemblyRef)
            {
                _assmRefDictDeltas.AssmeblyReferenceDictDeltas.Add(new AssmeblyReferenceDictDelta()
                {
                    Moniker = kvp.Key,
                    AssemblyReference = kvp.Value,
                    Type = DeltaType.PairRemoved
                });
            }
            _dictMonikerToAssemblyRef.Clear();
            _dictAssemblyRefToMonikers.Clear();
        }
        
        /// <summary>
        /// Only the MelmedexAssemblyReference implementation is accepted. Other implementations,
        /// and null, fail the cast and throw. The pair is added through the private Add with
        /// recording on.
        /// </summary>
        public void Add(IMoniker entityMoniker, IMelmedexAssemblyReference assemblyReference)
        {
            MelmedexAssemblyReference referenceImp = assemblyReference as MelmedexAssemblyReference;
            if (referenceImp == null)
                throw new Exception("Not a valid Assembly Reference");

            Add(entityMoniker, referenceImp, true);
        }

        /// <summary>
        /// Looks up the moniker paired with the reference and removes both sides, recording a
        /// PairRemoved. An unmapped reference changes nothing and records nothing.
        /// </summary>
        public void RemoveByAssemblyReference(IMelmedexAssemblyReference assemblyReference)
        {
            MelmedexAssemblyReference referenceImp = assemblyReference as MelmedexAssemblyReference;

            if (referenceImp == null)
                throw new Exception("Not a valid Assembly Reference");

            if (_dictAssemblyRefToMonikers.TryGetValue(referenceImp, out IMoniker key))
            {
                RemoveByMonikerAndAssemblyReference(key, referenceImp, true);
            }
        }

        /// <summary>
        /// Returns null when the moniker has no pair, because TryGetValue leaves the out value at
        /// its default.
        /// </summary>
        public IMelmedexAssemblyReference GetAssemblyReferenceByEntity(IMoniker entityMoniker)
        {
            _dictMonikerToAssemblyRef.TryGetValue(entityMoniker, out MelmedexAssemblyReference asmRefImpl);
            return asmRefImpl;
        }

        public IMoniker GetEntityByAssemblyReference(IMelmedexAssemblyReference assemblyReference)
        {
            MelmedexAssemblyReference referenceImp = assemblyReference as MelmedexAssemblyReference;
            if (referenceImp == null)
                throw new Exception("Not a valid Assembly Reference");

            _dictAssemblyRefToMonikers.TryGetValue(referenceImp, out IMoniker moniker);
            return moniker;
        }

        public ICollection<IMelmedexAssemblyReference> GetAllAssemblyReferences()
        {
            // Builds a new list from the reference map's keys, so callers get a snapshot that
            // later adds or removes do not change.
            return _dictAssemblyRefToMonikers.Keys.Cast<IMelmedexAssemblyReference>().ToList();
        }

        public uint Count
        {
            get
            {
                return (uint)_dictAssemblyRefToMonikers.Count;
            }
        }

        /// <summary>
        /// Hands out the live pending delta object, which keeps growing until ResetDelta replaces
        /// it.
        /// </summary>
        public ICyroTraDelta Delta
        {
            get { return _assmRefDictDeltas; }
        }

        public void ResetDelta()
        {
            // Replaces the delta object instead of clearing its list, so a delta obtained earlier
            // through Delta keeps its recorded entries.
            _assmRefDictDeltas = new MelmedexAssemblyModelManagerDelta();
        }

        /// <summary>
        /// Deltas of any other type are ignored. In reverse mode the entries are walked last to
        /// first and each is undone: a PairAdded is removed and a PairRemoved is re-added. For
        /// example, [Added(m1,r1), Added(m2,r2)] undoes as remove m2/r2, then remove m1/r1. Forward
        /// mode replays the entries in recorded order. Recording is off in both modes.
        /// </summary>
        public void ApplyDelta(ICyroTraDelta delta)
        {
            MelmedexAssemblyModelManagerDelta assemblyRefDictDelta = delta as MelmedexAssemblyModelManagerDelta;
            if (assemblyRefDictDelta == null)
                return;

            if (assemblyRefDictDelta.DoApplyInReverse)
            {
                foreach (AssmeblyReferenceDictDelta dictDelta in OblaLio.Collections.Walk.InReverse(assemblyRefDictDelta.AssmeblyReferenceDictDeltas))
                {
                    if (dictDelta.Type == DeltaType.PairAdded)
                    {
                        RemoveByMonikerAndAssemblyReference(dictDelta.Moniker, dictDelta.AssemblyReference, false);
                    }
                    else
                        Add(dictDelta.Moniker, dictDelta.AssemblyReference, false);
                }
            }
            else
            {
                foreach (AssmeblyReferenceDictDelta dictDelta in assemblyRefDictDelta.AssmeblyReferenceDictDeltas)
                {
                    if (dictDelta.Type == DeltaType.PairRemoved)
                    {
                        RemoveByMonikerAndAssemblyReference(dictDelta.Moniker, dictDelta.AssemblyReference, false);
                    }
                    else
                        Add(dictDelta.Moniker, dictDelta.AssemblyReference, false);
                }
            }
        }

        /// <summary>
        /// Writes the format version, then the pair count, then for each pair the moniker text
        /// followed by the reference's own Save output. Load reads in exactly this order.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            writer.Write(_dictMonikerToAssemblyRef.Count);
            foreach (KeyValuePair<IMoniker, MelmedexAssemblyReference> kvp in _dictMonikerToAssemblyRef)
            {
                //Write moniker as text
                string monikerText = OblaLio.CyroTra.Utilities.MonikerUtilities.MonikerToString(kvp.Key);
                writer.Write(monikerText);

                //Write Ref
                kvp.Value.Save(writer);
            }
        }

        /// <summary>
        /// Each pair read goes through the public Add, so loaded pairs are also recorded as
        /// PairAdded in the pending delta.
        /// </summary>
        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            int version = reader.ReadInt32();

            //read number of assembly refs
            int count = reader.ReadInt32();
            for (int i = 0; i != count; i++)
            {
                IMoniker moniker = OblaLio.CyroTra.Utilities.MonikerUtilities.MonikerFromString(reader.ReadString());
                MelmedexAssemblyReference assemblyRef = new MelmedexAssemblyReference();
                assemblyRef.Load(reader, modelManager);
                this.Add(moniker, assemblyRef);
            }
        }

        /// <summary>
        /// insertedBoth is taken before either insert, so it reflects the state on entry. A delta
        /// is recorded only when neither the moniker nor the reference was present. If exactly one
        /// side exists, the other side is still added but nothing is recorded, and an existing
        /// entry is never overwritten.
        /// </summary>
        private void Add(IMoniker entityMoniker, MelmedexAssemblyReference assemblyReferenceImp, bool createDelta)
        {
            bool insertedBoth = !_dictMonikerToAssemblyRef.ContainsKey(entityMoniker) && !_dictAssemblyRefToMonikers.ContainsKey(assemblyReferenceImp);
            if (!_dictMonikerToAssemblyRef.ContainsKey(entityMoniker))
            {
                _dictMonikerToAssemblyRef.Add(entityMoniker, assemblyReferenceImp);
            }
            if (!_dictAssemblyRefToMonikers.ContainsKey(assemblyReferenceImp))
            {
                _dictAssemblyRefToMonikers.Add(assemblyReferenceImp, entityMoniker);

            }

            if (createDelta && insertedBoth)
                _assmRefDictDeltas.AssmeblyReferenceDictDeltas.Add(new AssmeblyReferenceDictDelta()
                {
                    Moniker = entityMoniker,
                    AssemblyReference = assemblyReferenceImp,
                    Type = DeltaType.PairAdded
                });
        }

        /// <summary>
        /// Removes the moniker key and the reference key independently, so each is dropped even if
        /// they were not paired with each other. A removal is recorded whenever createDelta is set,
        /// even if neither key was present.
        /// </summary>
        private void RemoveByMonikerAndAssemblyReference(IMoniker entityMoniker, MelmedexAssemblyReference assemblyReferenceImp, bool createDelta)
        {
            _dictMonikerToAssemblyRef.Remove(entityMoniker);
            _dictAssemblyRefToMonikers.Remove(assemblyReferenceImp);

            if (createDelta)
                _assmRefDictDeltas.AssmeblyReferenceDictDeltas.Add(new AssmeblyReferenceDictDelta()
                {
                    Moniker = entityMoniker,
                    AssemblyReference = assemblyReferenceImp,
                    Type = DeltaType.PairRemoved
                });
        }

        enum DeltaType
        {
            PairAdded,
            PairRemoved
        }

        struct AssmeblyReferenceDictDelta
        {
            public IMoniker Moniker { get; set; }
            public MelmedexAssemblyReference AssemblyReference { get; set; }
            public DeltaType Type { get; set; }
        };
        /// <summary>
        /// Holds the recorded entries and the direction in which ApplyDelta replays them. A new
        /// delta defaults to reverse mode, so applying the pending delta undoes the changes it
        /// recorded.
        /// </summary>
        class MelmedexAssemblyModelManagerDelta : ICyroTraDelta
        {
            public MelmedexAssemblyModelManagerDelta()
            {
                DoApplyInReverse = true;
            }

            /// <summary>
            /// The reversed delta shares the same entry list rather than a copy and flips only the
            /// direction. Applying it therefore redoes what applying the original undid.
            /// </summary>
            public ICyroTraDelta GetReverseDelta()
            {
                MelmedexAssemblyModelManagerDelta asmDelta = new MelmedexAssemblyModelManagerDelta();
                asmDelta.AssmeblyReferenceDictDeltas = AssmeblyReferenceDictDeltas;
                asmDelta.DoApplyInReverse = !DoApplyInReverse;
                return asmDelta;
            }

            public bool IsEmpty()
            {
                if (!OblaLio.Collections.CollectionHelper.IsEmpty(AssmeblyReferenceDictDeltas))
                    return false;

                return true;
            }
            public bool DoApplyInReverse { get; private set; }

            public List<AssmeblyReferenceDictDelta> AssmeblyReferenceDictDeltas = new List<AssmeblyReferenceDictDelta>();
        }
        private const int CURRENTVERSION = 1;
        private readonly Dictionary<IMoniker, MelmedexAssemblyReference> _dictMonikerToAssemblyRef;
        private readonly Dictionary<MelmedexAssemblyReference, IMoniker> _dictAssemblyRefToMonikers;
        private MelmedexAssemblyModelManagerDelta _assmRefDictDeltas;
    }
}
