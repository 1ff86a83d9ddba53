/*
 * Maps each assembly reference to a list of plane references and logs each change made through its
 * public members as a PairAdded or PairRemoved entry in an undoable delta. The public methods
 * check that their arguments are the concrete reference types and pass them to two private
 * workers. These workers edit the map and append to the log only when their createDelta flag is
 * set. ApplyDelta feeds a stored delta back through those workers with logging off, inverting or
 * repeating the changes by its direction flag. Save and Load use a versioned binary layout of each
 * assembly followed by its planes.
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
    /// Also a delta provider: Delta exposes the changes since the last ResetDelta, and ApplyDelta
    /// replays one, which is how plane pairs are undone and redone.
    /// </summary>
    public class MelmedexAssemblyPlaneReferenceDictionary : IMelmedexAssemblyPlaneReferenceDictionary,
        ICyroTraDeltaProvider
    {
        /// <summary>
        /// Lists are never left empty, since a key is removed with its last plane. A list may hold
        /// the same plane object more than once because adding does not look for an existing entry.
        /// </summary>
        private Dictionary<MelmedexAssemblyReference, List<MelmedexPlaneReference>> _assemblyReferencePlanes;
        /// <summary>
        /// Ordered log of changes since construction or the last ResetDelta.
        /// </summary>
        private MelmedexAssemblyPlaneModelManagerDelta _assemblyPlaneRefDictDelta;

        /// <summary>
        /// CURRENTVERSION needs to be increased whenever a file save version is changed
        /// </summary>
        private const int CURRENTVERSION = 1;

        public MelmedexAssemblyPlaneReferenceDictionary()
        {
            // Assembly keys are compared with MelmedexModelerReferenceComparator, so whether two
            // assembly objects share one entry depends on that comparer, not on object identity.
            _assemblyReferencePlanes =
                new Dictionary<MelmedexAssemblyReference, List<MelmedexPlaneReference>>(
                    new MelmedexModelerReference.MelmedexModelerReferenceComparator());
            _assemblyPlaneRefDictDelta = new MelmedexAssemblyPlaneModelManagerDelta();
        }

        /// <summary>
        /// Logs one PairRemoved per stored plane and then empties the map. Undoing the delta
        /// restores every plane, and the log itself is left in place.
        /// </summary>
        public void Clear()
        {
            foreach (var item in _assemblyReferencePlanes)
            {
                foreach (var paramRef in item.Value)
                {
                    _assemblyPlaneRefDictDelta.AssemblyPlaneReferenceDictDeltas.Add(
                        new AssemblyPlaneReferenceDictDelta
                        {
                            AssemblyReference = item.Key,
                            PlaneReference = paramRef,
                            Type = DeltaType.PairRemoved
                        });
                }
            }

            _assemblyReferencePlanes.Clear();
        }

        /// <summary>
        /// Rejects arguments that are not the concrete types with a plain Exception, because the
        /// map and the log hold only concrete references. A valid pair is added and logged as
        /// PairAdded.
        /// </summary>
        public void Add(IMelmedexAssemblyReference assemblyReference, IMelmedexPlaneReference planeReference)
        {
            var assemblyRefImp = assemblyReference as MelmedexAssemblyReference;
            if (assemblyRefImp is null)
            {
                throw new Exception("Not a valid Assembly Reference");
            }

            var planeRefImp = planeReference as MelmedexPlaneReference;
            if (planeRefImp is null)
            {
                throw new Exception("Not a valid Plane Reference");
            }

            Add(planeRefImp, assemblyRefImp, true);
        }

        /// <summary>
        /// Removes at most one entry, the first that is the same plane object, and logs it only
        /// when found. A missing pair is a no-op.
        /// </summary>
        public void Remove(IMelmedexAssemblyReference assemblyReference, IMelmedexPlaneReference planeReference)
        {
            var assemblyRefImp = assemblyReference as MelmedexAssemblyReference;
            if (assemblyRefImp is null)
            {
                throw new Exception("Not a valid Assembly Reference");
            }

            var planeRefImp = planeReference as MelmedexPlaneReference;
            if (planeRefImp is null)
            {
                throw new Exception("Not a valid Plane Reference");
            }

            RemoveByPlaneAndAssemblyReference(planeRefImp, assemblyRefImp, true);
        }

        /// <summary>
        /// The planes come from GetPlanesByAssemblyReference, which returns a new list, so removing
        /// pairs from the stored list does not disturb this loop. Each removal is logged
        /// separately.
        /// </summary>
        public void RemovePlanesByAssemblyReference(IMelmedexAssemblyReference assemblyReference)
        {
            ICollection<IMelmedexPlaneReference> planes =
                GetPlanesByAssemblyReference(assemblyReference);
            foreach (var planeRef in planes)
            {
                Remove(assemblyReference, planeRef);
            }
        }

        /// <summary>
        /// A new list is built on each call, so callers cannot alter the map through it. An unknown
        /// assembly yields an empty list, never null.
        /// </summary>
        public ICollection<IMelmedexPlaneReference> GetPlanesByAssemblyReference(
            IMelmedexAssemblyReference assemblyReference)
        {
            var assemblyRefImp = assemblyReference as MelmedexAssemblyReference;
            if (assemblyRefImp is null)
            {
                throw new Exception("Not a valid Assembly Reference");
            }

            if (_assemblyReferencePlanes.TryGetValue(assemblyRefImp, out var references))
            {
                return references.Cast<IMelmedexPlaneReference>().ToList();
            }

            return new List<IMelmedexPlaneReference>();
        }

        /// <summary>
        /// Flattens the planes of all assemblies into one new list in the dictionary's enumeration
        /// order. A plane stored twice, under one assembly or two, appears twice.
        /// </summary>
        public ICollection<IMelmedexPlaneReference> GetAllPlaneReferences()
        {
            List<IMelmedexPlaneReference> allRefs = new List<IMelmedexPlaneReference>();
            foreach (var item in _assemblyReferencePlanes)
            {
                foreach (var planeRef in item.Value)
                {
                    allRefs.Add(planeRef);
                }
            }

            return allRefs;
        }

        /// <summary>
        /// Total number of pairs across all assemblies; for example, assemblies holding 4 and 1
        /// planes give 5.
        /// </summary>
        public uint Count
        {
            get
            {
                uint count = 0;
                foreach (var item in _assemblyReferencePlanes)
                {
                    var references = item.Value;
                    count += (uint)references.Count;
                }

                return count;
            }
        }

        /// <summary>
        /// Returns the live log object, so later changes keep landing in what a caller already
        /// holds until ResetDelta replaces it.
        /// </summary>
        public ICyroTraDelta Delta => _assemblyPlaneRefDictDelta;

        /// <summary>
        /// A delta handed out earlier keeps its entries; only new changes go to the fresh log.
        /// </summary>
        public void ResetDelta()
        {
            _assemblyPlaneRefDictDelta = new MelmedexAssemblyPlaneModelManagerDelta();
        }

        /// <summary>
        /// Undoes or redoes a delta taken from Delta with logging off, so the replay adds nothing
        /// to the current log. Deltas of any other type are ignored.
        /// </summary>
        public void ApplyDelta(ICyroTraDelta delta)
        {
            if (!(delta is MelmedexAssemblyPlaneModelManagerDelta assemblyPlaneModelManagerDelta))
            {
                return;
            }

            // Newly taken deltas are undone: entries are visited through Walk.InReverse and each
            // is inverted, so a PairAdded removes the plane and a PairRemoved adds it back.
            if (assemblyPlaneModelManagerDelta.DoApplyInReverse)
            {
                foreach (AssemblyPlaneReferenceDictDelta refPlaneChange in Walk.InReverse(
                    assemblyPlaneModelManagerDelta.AssemblyPlaneReferenceDictDeltas))
                {
                    if (refPlaneChange.Type == DeltaType.PairAdded)
                    {
                        RemoveByPlaneAndAssemblyReference(refPlaneChange.PlaneReference,
                            refPlaneChange.AssemblyReference, false);
                    }
                    else
                    {
                        Add(refPlaneChange.PlaneReference, refPlaneChange.AssemblyReference, false);
                    }
                }
            }
            else
            {
                // A delta from GetReverseDelta redoes: entries run in logged order. For example,
                // [PairRemoved q, PairAdded q] removes q and then appends it again, leaving one q.
                foreach (AssemblyPlaneReferenceDictDelta refPlaneChange in
                    assemblyPlaneModelManagerDelta.AssemblyPlaneReferenceDictDeltas)
                {
                    if (refPlaneChange.Type == DeltaType.PairAdded)
                    {
                        Add(refPlaneChange.PlaneReference, refPlaneChange.AssemblyReference, false);
                    }
                    else
                    {
                        RemoveByPlaneAndAssemblyReference(refPlaneChange.PlaneReference,
                            refPlaneChange.AssemblyReference, false);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the version, the assembly count, and then per assembly its saved data, the int
        /// count of its planes and each plane's saved data, in the order Load reads back.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            writer.Write(CURRENTVERSION);

            // write the number of assembly references and their plane references
            writer.Write(_assemblyReferencePlanes.Count);
            foreach (var item in _assemblyReferencePlanes)
            {
                if (item.Key is MelmedexAssemblyReference assemblyRef)
                {
                    assemblyRef.Save(writer);

                    // write the number of plane references tied to this assembly
                    writer.Write(item.Value.Count);
                    foreach (var planeRef in item.Value)
                    {
                        planeRef.Save(writer);
                    }
                }
            }
        }

        /// <summary>
        /// Reads that layout back and adds through the public Add. Loaded pairs are therefore
        /// logged as PairAdded until ResetDelta, and they are appended to whatever pairs already
        /// exist.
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

                // determine how many plane references to read
                int planeRefCount = reader.ReadInt32();
                for (int j = 0; j != planeRefCount; ++j)
                {
                    MelmedexPlaneReference planeRef = new MelmedexPlaneReference();
                    planeRef.Load(reader, modelManager);
                    Add(assemblyRef, planeRef);
                }
            }
        }

        /// <summary>
        /// Worker for the public Add and for replay. It creates an assembly's list on its first
        /// plane and appends without checking for a duplicate.
        /// </summary>
        private void Add(MelmedexPlaneReference planeReferenceImp, MelmedexAssemblyReference assemblyReferenceImp,
            bool createDelta)
        {
            if (!_assemblyReferencePlanes.TryGetValue(assemblyReferenceImp, out var references))
            {
                references = new List<MelmedexPlaneReference>();
                _assemblyReferencePlanes.Add(assemblyReferenceImp, references);
            }

            references.Add(planeReferenceImp);

            if (createDelta)
            {
                AssemblyPlaneReferenceDictDelta addSelDataDict = new AssemblyPlaneReferenceDictDelta
                {
                    AssemblyReference = assemblyReferenceImp,
                    PlaneReference = planeReferenceImp,
                    Type = DeltaType.PairAdded
                };
                _assemblyPlaneRefDictDelta.AssemblyPlaneReferenceDictDeltas.Add(addSelDataDict);
            }
        }

        /// <summary>
        /// Worker for the public Remove and for replay. It returns quietly when the assembly has no
        /// entry.
        /// </summary>
        private void RemoveByPlaneAndAssemblyReference(MelmedexPlaneReference planeReference,
            MelmedexAssemblyReference assemblyReferenceImp, bool createDelta)
        {
            if (!_assemblyReferencePlanes.TryGetValue(assemblyReferenceImp, out var references))
            {
                // can not remove it, as it does not exist
                return;
            }

            for (int i = 0; i != references.Count; ++i)
            {
                // This is an identity match, so a different plane object with equal contents is
                // not removed.
                if (ReferenceEquals(references[i], planeReference))
                {
                    references.RemoveAt(i);
                    // Replay logs nothing. Either way the loop ends at the first match, so other
                    // copies of a duplicated plane stay.
                    if (!createDelta)
                    {
                        break;
                    }

                    AssemblyPlaneReferenceDictDelta removeSelDataDeltaDict =
                        new AssemblyPlaneReferenceDictDelta
                        {
                            AssemblyReference = assemblyReferenceImp,
                            PlaneReference = planeReference,
                            Type = DeltaType.PairRemoved
                        };
                    _assemblyPlaneRefDictDelta.AssemblyPlaneReferenceDictDeltas.Add(removeSelDataDeltaDict);
                    break;
                }
            }

            // Deleting the key with its last plane keeps every stored list non-empty.
            if (references.Count == 0)
            {
                _assemblyReferencePlanes.Remove(assemblyReferenceImp);
            }
        }

        private enum DeltaType
        {
            PairAdded,
            PairRemoved
        }

        /// <summary>
        /// One logged change, held by value in the log list.
        /// </summary>
        private struct AssemblyPlaneReferenceDictDelta
        {
            public MelmedexAssemblyReference AssemblyReference { get; set; }
            public MelmedexPlaneReference PlaneReference { get; set; }
            public DeltaType Type { get; set; }
        }

        /// <summary>
        /// The delta handed out to callers, pairing the ordered log with the direction that
        /// ApplyDelta uses.
        /// </summary>
        private class MelmedexAssemblyPlaneModelManagerDelta : ICyroTraDelta
        {
            /// <summary>
            /// Starts true so that a newly taken delta undoes. Only GetReverseDelta yields false,
            /// and reversing that again yields true.
            /// </summary>
            public bool DoApplyInReverse { get; private set; }

            public List<AssemblyPlaneReferenceDictDelta>
                AssemblyPlaneReferenceDictDeltas =
                    new List<AssemblyPlaneReferenceDictDelta>();

            public MelmedexAssemblyPlaneModelManagerDelta()
            {
                DoApplyInReverse = true;
            }

            /// <summary>
            /// Returns a delta that shares this one's log list with the direction flipped, so
            /// applying it redoes what this one undid. Entries later added to either list appear in
            /// both.
            /// </summary>
            public ICyroTraDelta GetReverseDelta()
            {
                MelmedexAssemblyPlaneModelManagerDelta reverseDelta =
                    new MelmedexAssemblyPlaneModelManagerDelta
                    {
                        AssemblyPlaneReferenceDictDeltas = AssemblyPlaneReferenceDictDeltas,
                        DoApplyInReverse = !this.DoApplyInReverse
                    };
                return reverseDelta;
            }

            /// <summary>
            /// Non-empty once any change is logged, as judged by CollectionHelper.IsEmpty.
            /// </summary>
            public bool IsEmpty()
            {
                if (!CollectionHelper.IsEmpty(AssemblyPlaneReferenceDictDeltas))
                {
                    return false;
                }

                return true;
            }
        }
    }
}
