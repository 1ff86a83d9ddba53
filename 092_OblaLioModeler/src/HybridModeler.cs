/*
 * A single lazily created instance wraps bodies from the default modeler as hybrid topology,
 * issues integer keys, maps keys back to hybrid entities, and forwards abort, lock, undo and
 * transaction calls to DefaultModeler.Modeler. ConvertToHybrid copies a body through a full
 * CopyTracker, disposes the source, builds a HybridBody from the copy and reports the change to
 * whichever tracker interfaces the caller's tracker implements. GetPartition unwraps a hybrid
 * entity to its underlying geometric entity and asks the default modeler. AddTopology and
 * GetTopology share no state: keys come from a locked counter, while lookup goes through each
 * hybrid type's Resolve.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.Modeler
{
    /// <summary> Represents the implementation of IHybridModeler, the entry point to a hybrid modeler instance.</summary>
    public class HybridModeler : IHybridModeler
    {
        private static HybridModeler _instance;

        public static HybridModeler Instance
        {
            get
            {
                if (_instance == null)
                {
                    // CompareExchange stores the new instance only if the field is still null, so
                    // threads racing on first access may each construct one, but all return the
                    // single stored instance and the others are dropped.
                    Interlocked.CompareExchange(ref _instance, new HybridModeler(), null);
                }
                return _instance;
            }
        }

        /// <summary>
        /// Keys start at 1, so the first AddTopology call returns 1 and the second returns 2.
        /// </summary>
        private int keyCounter = 1;
        private object keyLock = new object();
        private HybridModeler()
        {
        }

        /// <summary>
        /// A body takes the partition of its first inner body only; later bodies are skipped
        /// because result is already set. A body with no inner bodies, or any topology that is not
        /// one of the four hybrid types, yields Partition.Outside.
        /// </summary>
        public Partition GetPartition(ITopology topo)
        {
            if (topo is HybridBody hybridBody)
            {
                Partition? result = null;
                foreach (var b in hybridBody.GetAllInnerBodies())
                {
                    if (result == null)
                        result = DefaultModeler.Modeler.GetPartition(b);
                }
                if (result != null)
                    return (Partition)result;
            }
            else if (topo is HybridFace hybridFace)
                return DefaultModeler.Modeler.GetPartition(hybridFace.geomFace);
            else if (topo is HybridEdge hybridEdge)
                return DefaultModeler.Modeler.GetPartition(hybridEdge.geomEdge);
            else if (topo is HybridVertex hybridVertex)
                return DefaultModeler.Modeler.GetPartition(hybridVertex.geomVertex);

            return Partition.Outside;
        }

        public IHybridBody ConvertToHybrid(ISolidBody body, ITracker tracker)
        {
            var geomBodies = new List<ISolidBody>();
            // Full tracking records the mapping from copied entities back to the originals, which
            // GetOldFace and GetOldEdge read below; the copy must happen before Dispose because it
            // reads the source body.
            var copyTracker = new CopyTracker(TrackerOptions.Full);
            var geomBody = body.Copy(copyTracker);
            geomBodies.Add(geomBody);
            body.Dispose();

            var hybridBody = HybridBody.Create(geomBodies);
            if (tracker is IReplaceBodyTracker bodyTracker)
            {
                // The disposed source body is passed only as the identity of what was replaced.
                bodyTracker.OnReplaceBody(body, hybridBody);
            }
            // Face events go out only when the tracker implements both the split and the delete
            // interfaces. Each original face is reported as split into its one hybrid face and
            // then deleted. The cast assumes every face of the hybrid body is a HybridFace.
            if (tracker is ISplitFaceTracker splitFaceTracker)
            {
                if (tracker is IDeleteFaceTracker deleteFaceTracker)
                {
                    foreach (var face in hybridBody.Faces)
                    {
                        IFace oldFace = copyTracker.GetOldFace(((HybridFace)face).geomFace);
                        var faceList = new List<IFace> { face };

                        splitFaceTracker.OnSplitFace(oldFace, faceList);
                        deleteFaceTracker.OnDeleteFace(oldFace);
                    }
                }
            }
            if (tracker is ISplitEdgeTracker splitEdgeTracker)
            {
                if (tracker is IDeleteEdgeTracker deleteEdgeTracker)
                {
                    // Edges follow the same split-then-delete pattern as faces, and the same
                    // two-interface rule applies.
                    foreach (var edge in hybridBody.Edges)
                    {
                        IEdge oldEdge = copyTracker.GetOldEdge(((HybridEdge)edge).geomEdge);
                        var edgeList = new List<IEdge> { edge };
                        splitEdgeTracker.OnSplitEdge(oldEdge, edgeList);
                        deleteEdgeTracker.OnDeleteEdge(oldEdge);
                    }
                }
            }

            return hybridBody;
        }

        /// <summary>
        /// This value is kept here rather than forwarded to the default modeler, unlike the members
        /// below.
        /// </summary>
        public int ActiveTarget { get; set; }

        public int AddTopology(ITopology topology)
        {
            // The counter is read and incremented under keyLock, so concurrent callers never
            // receive the same key.
            ThreadHelper.Monitor.Enter(keyLock);
            int result;
            try
            {
                result = keyCounter;
                keyCounter++;
            }
            finally
            {
                ThreadHelper.Monitor.Exit(keyLock);
            }
            return result;
        }

        /// <summary>
        /// Any modeler other than Hybrid gets null. Each branch matches when TTopology is the
        /// listed interface or one of its base types, so order decides ambiguous cases. For
        /// example, asking for ITopology, if ISolidBody derives from it, takes the first branch and
        /// resolves the key as a body. An entity that doesn't fit TTopology comes back as null
        /// through the as cast.
        /// </summary>
        TTopology IModelerBase.GetTopology<TTopology>(int key, ModelerImplementation modeler)
        {
            if (modeler != ModelerImplementation.Hybrid)
                return null;

            if (typeof(TTopology).IsAssignableFrom(typeof(ISolidBody)))
                return HybridBody.Resolve(key) as TTopology;
            else if (typeof(TTopology).IsAssignableFrom(typeof(IFace)))
                return HybridFace.Resolve(key) as TTopology;
            else if (typeof(TTopology).IsAssignableFrom(typeof(IEdge)))
                return HybridEdge.Resolve(key) as TTopology;
            else if (typeof(TTopology).IsAssignableFrom(typeof(IVertex)))
                return HybridVertex.Resolve(key) as TTopology;
            else if (typeof(TTopology).IsAssignableFrom(typeof(IShell)))
                return HybridShell.Resolve(key) as TTopology;
            else if (typeof(TTopology).IsAssignableFrom(typeof(ILoop)))
                return HybridLoop.Resolve(key) as TTopology;
            else if (typeof(TTopology).IsAssignableFrom(typeof(IFin)))
                return HybridFin.Resolve(key) as TTopology;

            return null;
        }

        TTopology IModelerBase.GetByKey<TTopology>(int key, ModelerImplementation modeler)
        {
            // Lookup by key is the same operation as GetTopology, so the call is routed through
            // the interface to reach that explicit implementation.
            return ((IModelerBase)this).GetTopology<TTopology>(key, modeler);
        }

        // The inner bodies live in the default modeler, so abort, lock and undo are handed to it, as GetPartition is.

        public void SignalAbort() => DefaultModeler.Modeler.SignalAbort();

        public bool IsAborted() => DefaultModeler.Modeler.IsAborted();

        public IUndoMark RedoMark(IUndoMark fromMark) => DefaultModeler.Modeler.RedoMark(fromMark);

        public IDisposable Lock() => DefaultModeler.Modeler.Lock();

        public IUndoMark CreateUndoMark() => DefaultModeler.Modeler.CreateUndoMark();

        public IUndoMark CurrentUndoMark => DefaultModeler.Modeler.CurrentUndoMark;

        public IList<IUndoMark> UndoMarks => DefaultModeler.Modeler.UndoMarks;

        public void GotoMark(IUndoMark mark) => DefaultModeler.Modeler.GotoMark(mark);

        public bool Recover() => DefaultModeler.Modeler.Recover();

        public void DeleteMarkAndOlder(IUndoMark mark) => DefaultModeler.Modeler.DeleteMarkAndOlder(mark);

        public void DeleteAllMarks(int target, bool force) => DefaultModeler.Modeler.DeleteAllMarks(target, force);

        public IUndoMark RootMark => DefaultModeler.Modeler.RootMark;

        public bool AnyChangesAfterRootMark => DefaultModeler.Modeler.AnyChangesAfterRootMark;

        public int? CompareOrderOfMark(IUndoMark mark1, IUndoMark mark2) => DefaultModeler.Modeler.CompareOrderOfMark(mark1, mark2);

        public bool DoesContainUndoMark(IUndoMark mark) => DefaultModeler.Modeler.DoesContainUndoMark(mark);

        /// <summary>
        /// Transactions are created by the default modeler as well, matching the undo marks above.
        /// </summary>
        public ITransaction CreateTransaction() => DefaultModeler.Modeler.CreateTransaction();
    }
}
