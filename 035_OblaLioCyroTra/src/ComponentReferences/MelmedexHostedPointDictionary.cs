/*
 * Groups hosted points by host moniker and records each change as an add or remove entry, so that
 * changes can be undone or replayed. Public Add, Remove and Clear record entries in the current
 * delta. ApplyDelta replays a delta through the private Add and Remove with recording switched
 * off, so undo and redo leave the current delta untouched. A delta applies as an undo by default,
 * and its reverse, which shares the same entry list, applies as a redo. Save and Load write and
 * read a versioned layout of hosts, each followed by its points in MelmedexHostedPoint's own
 * format.
 */
using CyroTra.Utilities;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OblaLio.CyroTra.ComponentReferences
{
    /// <summary>
    ///  An implementation of the interface IMelmedexHostedPointDictionary to map a host moniker to MelmedexHostedPoints
    /// </summary>
    public class MelmedexHostedPointDictionary : IMelmedexHostedPointDictionary, ICyroTraDeltaProvider
    {
        #region Fields.
        /// <summary>
        /// Dictionary of host moniker to list of MelmedexHostedPoint
        /// </summary>
        private readonly Dictionary<IMoniker, List<MelmedexHostedPoint>> _dictHostMonikerToPoint3D;
        private ICyroTra _modelManager;
        /// <summary>
        /// Collects the changes made since construction or the last ResetDelta; the Delta property
        /// hands out this same object.
        /// </summary>
        private MelmedexHostedPointDictionaryDelta _hostedPointDictDelta;
        #endregion
        #region Constants
        // current version number when saving.
        private const int CURRENTVERSION = 1;
        #endregion

        #region Types: Internal

        /// <summary>
        /// A single change in the dictionary.
        /// </summary>
        private struct HostedPointDictDelta
        {
            public IMoniker HostedMoniker { get; set; }
            public MelmedexHostedPoint HostedPoint { get; set; }
            public DeltaType Type { get; set; }
        }

        /// <summary>
        /// The kind of a single change in the dictionary.
        /// </summary>
        private enum DeltaType
        {
            PairAdded,
            PairRemoved
        }
        /// <summary>
        /// Holds a list of HostedPointDictDelta.
        /// </summary>
        private class MelmedexHostedPointDictionaryDelta : ICyroTraDelta
        {
            /// <summary>
            /// True means ApplyDelta inverts the entries: it walks them with InReverse, turns adds
            /// into removes and turns removes into adds.
            /// </summary>
            public bool DoApplyInReverse { get; private set; }

            public List<HostedPointDictDelta> HostedPointDictDeltas = new List<HostedPointDictDelta>();

            public MelmedexHostedPointDictionaryDelta() : base()
            {
                //default.
                DoApplyInReverse = true;
            }

            public ICyroTraDelta GetReverseDelta()
            {
                // The reverse shares the entry list rather than copying it, so entries appended to
                // either one later show up in both; only the direction flag is flipped.
                return new MelmedexHostedPointDictionaryDelta
                {
                    HostedPointDictDeltas = this.HostedPointDictDeltas,
                    DoApplyInReverse = !this.DoApplyInReverse
                };
            }

            public bool IsEmpty()
            {
                if (!HostedPointDictDeltas.IsEmpty())
                {
                    return false;
                }

                return true;
            }
        }

        #endregion

        #region Constructors.
        /// <summary>
        /// Constructor, initializes the dictionary.
        /// </summary>
        /// <param name="modelManager">Model Manager.</param>
        public MelmedexHostedPointDictionary(ICyroTra modelManager)
        {
            _modelManager = modelManager;

            // Keys are matched through MonikerEqualityComparer instead of the moniker objects'
            // default equality.
            var dict = new MonikerEqualityComparer();
            _dictHostMonikerToPoint3D = new Dictionary<IMoniker, List<MelmedexHostedPoint>>(dict);
            _hostedPointDictDelta = new MelmedexHostedPointDictionaryDelta();
        }
        #endregion
        /// <summary >
        ///  Remove everything from the dictionary. A removal delta is recorded for every pair.
        /// </summary >
        /// <seealso cref = "IMelmedexHostedPointDictionary.Clear" />
        public void Clear()
        {
            // One removal entry per point is recorded before the clear, so undoing the delta
            // re-adds every point under its host.
            foreach (var kvPair in _dictHostMonikerToPoint3D)
            {
                foreach (var item in kvPair.Value)
                {
                    _hostedPointDictDelta.HostedPointDictDeltas.Add(new HostedPointDictDelta
                    {
                        HostedMoniker = kvPair.Key,
                        HostedPoint = item,
                        Type = DeltaType.PairRemoved
                    });
                }
            }

            _dictHostMonikerToPoint3D.Clear();
        }

        /// <summary>
        /// Add a hosted point.
        /// </summary>
        /// <param name="hostMoniker">moniker.</param>
        /// <param name="hostedPoint">hosted point.</param>
        /// <seealso cref="IMelmedexHostedPointDictionary.Add" />
        public void Add(IMoniker hostMoniker, IMelmedexHostedPoint hostedPoint)
        {
            // A null argument, or any other IMelmedexHostedPoint implementation, fails this cast
            // and throws, because the lists and the delta entries hold only the concrete type.
            var hostedPointImp = hostedPoint as MelmedexHostedPoint;
            if (hostedPointImp == null)
            {
                throw new Exception("Not a valid Hosted Point");
            }
            Add(hostMoniker, hostedPointImp, true);
        }

        /// <summary>
        /// Remove the hosted point.
        /// </summary>
        /// <param name="hostMoniker">moniker.</param>
        /// <param name="hostedPoint">hosted point.</param>
        /// <seealso cref="IMelmedexHostedPointDictionary.Remove" />
        public void Remove(IMoniker hostMoniker, IMelmedexHostedPoint hostedPoint)
        {
            var hostedPointImp = hostedPoint as MelmedexHostedPoint;
            if (hostedPointImp == null)
            {
                throw new Exception("Not a valid Hosted Point");
            }
            // Passing true records a PairRemoved entry, but only when the host is present.
            Remove(hostMoniker, hostedPointImp, true);
        }

        /// <summary>
        /// Get all hosted points for given moniker.
        /// </summary>
        /// <param name="hostMoniker">moniker.</param>
        /// <seealso cref="IMelmedexHostedPointDictionary.GetHostedPointsByMoniker" />
        /// <returns>List of IMelmedexHostedPoint.</returns>
        public ICollection<IMelmedexHostedPoint> GetHostedPointsByMoniker(IMoniker hostMoniker)
        {
            List<MelmedexHostedPoint> points;

            if (_dictHostMonikerToPoint3D.TryGetValue(hostMoniker, out points))
            {
                // The result is a new list, so changing it does not alter the stored points; an
                // unknown host yields an empty list, never null.
                return points.Cast<IMelmedexHostedPoint>().ToList();
            }

            return new List<IMelmedexHostedPoint>();
        }

        /// <summary>
        /// Returns a combined list of all hosted points.
        /// </summary>
        /// <seealso cref="IMelmedexHostedPointDictionary.GetAllHostedPoints" />
        /// <returns>Combined list of all hosted points.</returns>
        public ICollection<IMelmedexHostedPoint> GetAllHostedPoints()
        {
            // Points are concatenated host by host, in the dictionary's enumeration order, into a
            // fresh list that callers may change freely.
            List<MelmedexHostedPoint> points = new List<MelmedexHostedPoint>();
            foreach (var entry in _dictHostMonikerToPoint3D.Values)
            {
                points.AddRange(entry);
            }

            return points.Cast<IMelmedexHostedPoint>().ToList();
        }

        /// <summary>
        /// Returns the number of hosted points in the dictionary.
        /// </summary>
        /// <seealso cref="IMelmedexHostedPointDictionary.Count" />
        public uint Count
        {
            get
            {
                // Counts points, not hosts: hosts holding 3 and 1 points give 4. No host holds an
                // empty list, because Remove drops the key along with its last point.
                uint count = 0;
                foreach (var entry in _dictHostMonikerToPoint3D)
                {
                    count += (uint)entry.Value.Count;
                }

                return count;
            }
        }

        /// <summary>
        /// Save MelmedexHostedPointDictionary in the binary writer.
        /// </summary>
        public void Save(BinaryWriter writer)
        {
            // The layout is the version, the host count, and then for each host its moniker
            // string, its point count and its points.
            writer.Write(CURRENTVERSION);
            writer.Write(_dictHostMonikerToPoint3D.Count);
            foreach (var entry in _dictHostMonikerToPoint3D)
            {
                var key = entry.Key.MonikerToString();
                writer.Write(key);
                writer.Write(entry.Value.Count);
                foreach (var v in entry.Value)
                {
                    v.Save(writer);
                }
            }
        }

        /// <summary>
        /// Load MelmedexHostedPointDictionary from the binary reader.
        /// </summary>
        public void Load(BinaryReader reader, CyroTra modelManager)
        {
            // The version is read to keep the stream aligned, but it does not change how the rest
            // is parsed.
            int hostedPointDictVersion = reader.ReadInt32();
            _modelManager = modelManager;
            int count = reader.ReadInt32();
            for (int i = 0; i != count; i++)
            {
                IMoniker mon = reader.ReadString().MonikerFromString();
                int hostedPointCount = reader.ReadInt32();

                for (int j = 0; j != hostedPointCount; j++)
                {
                    var hostedPoint = new MelmedexHostedPoint();
                    hostedPoint.Load(reader, modelManager);
                    // Points go through public Add, so each loaded point also records a PairAdded
                    // entry in the current delta, and loaded points are appended to any entries
                    // already held.
                    Add(mon, hostedPoint);
                }
            }
        }

        /// <seealso cref="IMelmedexHostedPointDictionary.Delta" />
        public ICyroTraDelta Delta
        {
            get { return _hostedPointDictDelta; }
        }

        /// <seealso cref="ICyroTraDeltaProvider.ResetDelta"/>
        public void ResetDelta()
        {
            // A new object is created instead of clearing the old list, so a delta handed out
            // earlier keeps its entries for a later undo or redo.
            _hostedPointDictDelta = new MelmedexHostedPointDictionaryDelta();
        }

        /// <seealso cref="IMelmedexHostedPointDictionary.ApplyDelta" />
        public void ApplyDelta(ICyroTraDelta delta)
        {
            // A delta of any other type is ignored without an error.
            var hostedPointDictDelta = delta as MelmedexHostedPointDictionaryDelta;
            if (hostedPointDictDelta == null)
            {
                return;
            }

            // Undo path: each PairAdded entry is removed and each PairRemoved entry is re-added,
            // with the entries walked through InReverse.
            if (hostedPointDictDelta.DoApplyInReverse)
            {
                foreach (var change in hostedPointDictDelta.HostedPointDictDeltas.InReverse())
                {
                    if (change.Type == DeltaType.PairAdded)
                    {
                        // Recording is off so that the replay appends nothing to the current
                        // delta, whose list the applied delta or its reverse may share.
                        Remove(change.HostedMoniker, change.HostedPoint, false);
                    }
                    else
                    {
                        Add(change.HostedMoniker, change.HostedPoint, false);
                    }
                }
            }
            else
            {
                // Redo path: entries are replayed in the order they were recorded, each doing what
                // it originally did.
                foreach (var change in hostedPointDictDelta.HostedPointDictDeltas)
                {
                    if (change.Type == DeltaType.PairAdded)
                    {
                        Add(change.HostedMoniker, change.HostedPoint, false);
                    }
                    else
                    {
                        Remove(change.HostedMoniker, change.HostedPoint, false);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the host's list when its first point arrives; no duplicate check is made, so the
        /// same point can be added more than once.
        /// </summary>
        private void Add(IMoniker hostMoniker, MelmedexHostedPoint hostedPointImp, bool createDelta)
        {
            List<MelmedexHostedPoint> hostList;
            if (!_dictHostMonikerToPoint3D.TryGetValue(hostMoniker, out hostList))
            {
                hostList = new List<MelmedexHostedPoint>();
                _dictHostMonikerToPoint3D.Add(hostMoniker, hostList);
            }

            hostList.Add(hostedPointImp);
            if (createDelta)
            {
                _hostedPointDictDelta.HostedPointDictDeltas.Add(new HostedPointDictDelta
                {
                    HostedMoniker = hostMoniker,
                    HostedPoint = hostedPointImp,
                    Type = DeltaType.PairAdded
                });
            }
        }

        private void Remove(IMoniker hostMoniker, MelmedexHostedPoint hostedPointImp, bool createDelta)
        {
            List<MelmedexHostedPoint> hostList;
            // A host that is not present is ignored, and no entry is recorded for it.
            if (_dictHostMonikerToPoint3D.TryGetValue(hostMoniker, out hostList))
            {
                // Removes only the first point that is equal under Equals(MelmedexHostedPoint),
                // which ignores VertexReference. If no point matches, the list is unchanged but an
                // entry is still recorded below.
                hostList.Remove(hostedPointImp);
                if (hostList.Count == 0)
                {
                    // Dropping the empty list keeps every stored host at one or more points.
                    _dictHostMonikerToPoint3D.Remove(hostMoniker);
                }
                if (createDelta)
                {
                    _hostedPointDictDelta.HostedPointDictDeltas.Add(new HostedPointDictDelta
                    {
                        HostedMoniker = hostMoniker,
                        HostedPoint = hostedPointImp,
                        Type = DeltaType.PairRemoved
                    });
                }
            }
        }
    }
}
