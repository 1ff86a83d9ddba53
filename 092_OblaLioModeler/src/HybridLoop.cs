/*
 * Wraps a kernel loop for a hybrid body in the same way as the fin wrapper. A private constructor
 * registers each new wrapper in two static maps under one lock, and Resolve returns the cached
 * wrapper for a kernel loop key or builds a new one. The face and the edge, fin and vertex
 * collections are read from the kernel loop on each call and wrapped again through the resolvers
 * of their hybrid types, using this loop's parent. GetNextEdge, GetNextFin and EdgeIsReversed work
 * the other way: they unwrap hybrid arguments to kernel ones before asking the kernel loop.
 */
using System;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public class HybridLoop : ILoop
    {
        HybridBody parent;
        ILoop innerLoop;
        int key;
        
        private HybridLoop(HybridBody parent, ILoop innerLoop)
        {
            this.parent = parent;
            this.innerLoop = innerLoop;
            // AddTopology runs before the lock is taken, so the hybrid key is fixed before either
            // map sees the wrapper.
            key = HybridModeler.Instance.AddTopology(this);

            // Same packing as in the fin wrapper: the modeler goes in the high 32 bits and the
            // value in the low 32.
            long innerKey = ((long)innerLoop.Key.Modeler) << 32 | innerLoop.Key.Value;

            ThreadHelper.Monitor.Enter(innerKeyDictionary);
            try
            {
                innerKeyDictionary[innerKey] = key;
                hybridKeyDictionary[key] = this;
            }
            finally
            {
                ThreadHelper.Monitor.Exit(innerKeyDictionary);
            }
        }

        static Dictionary<long, int> innerKeyDictionary = new Dictionary<long, int>();
        static Dictionary<int, HybridLoop> hybridKeyDictionary = new Dictionary<int, HybridLoop>();

        public static HybridLoop Resolve(HybridBody parent, ILoop innerLoop)
        {
            long innerKey = ((long)innerLoop.Key.Modeler) << 32 | innerLoop.Key.Value;

            ThreadHelper.Monitor.Enter(innerKeyDictionary);
            try
            {
                // If a kernel key is in the first map but its hybrid key is missing from the
                // second, the code falls through and creates a new wrapper.
                if (innerKeyDictionary.TryGetValue(innerKey, out int hybridKey))
                {
                    if (hybridKeyDictionary.TryGetValue(hybridKey, out HybridLoop result))
                    {
                        return result;
                    }
                }

                // Reached only when no wrapper exists for this kernel key; the new wrapper
                // registers itself in the constructor before it is returned.
                return new HybridLoop(parent, innerLoop);
            }
            finally
            {
                ThreadHelper.Monitor.Exit(innerKeyDictionary);
            }
        }

        public static HybridLoop Resolve(int key)
        {
            ThreadHelper.Monitor.Enter(innerKeyDictionary);
            try
            {
                if (hybridKeyDictionary.TryGetValue(key, out HybridLoop innerLoop))
                {
                    return innerLoop;
                }
            }
            finally
            {
                ThreadHelper.Monitor.Exit(innerKeyDictionary);
            }
            return null;
        }

        public Key<ILoop> Key => new Key<ILoop>(key, ModelerImplementation.Hybrid);

        public IFace Face => HybridFace.Resolve(parent, innerLoop.Face);

        /// <summary>
        /// Builds a new list on each read, so adding to or removing from the result leaves the loop
        /// untouched; the order follows the kernel loop's Edges, and Fins and Vertices below work
        /// the same way.
        /// </summary>
        public ICollection<IEdge> Edges
        {
            get
            {
                List<IEdge> result = new List<IEdge>();
                foreach (IEdge edge in innerLoop.Edges)
                {
                    result.Add((IEdge)HybridEdge.Resolve(parent, edge));
                }
                return result;
            }
        }

        public ICollection<IFin> Fins
        {
            get
            {
                List<IFin> result = new List<IFin>();
                foreach (IFin fin in innerLoop.Fins)
                {
                    result.Add((IFin)HybridFin.Resolve(parent, fin));
                }
                return result;
            }
        }

        public ICollection<IVertex> Vertices
        {
            get
            {
                List<IVertex> result = new List<IVertex>();
                foreach (IVertex vertex in innerLoop.Vertices)
                {
                    result.Add((IVertex)HybridVertex.Resolve(parent, vertex));
                }
                return result;
            }
        }

        public bool IsOuter => innerLoop.IsOuter;

        public IBody Body => parent;

        public bool IsDeleted => ((ITopology)innerLoop).IsDeleted;

        Key<ITopology> ITopology.Key => new Key<ITopology>(key, ModelerImplementation.Hybrid);

        [Obsolete]
        public IModel Model => ((ITopology)innerLoop).Model;

        public IEdge GetNextEdge(IEdge edge)
        {
            // The argument must be a HybridEdge, since any other edge makes this cast throw
            // InvalidCastException; its geomEdge is what the kernel loop is asked about.
            var innerEdge = ((HybridEdge)edge).geomEdge;

            var nextEdge = innerLoop.GetNextEdge(innerEdge);

            // The kernel answer is wrapped again, so the caller gets a hybrid edge with this
            // loop's parent.
            return HybridEdge.Resolve(parent, nextEdge);
        }

        public IFin GetNextFin(IFin fin)
        {
            // Reads the internal innerFin of HybridFin; a fin that is not a HybridFin makes the
            // cast throw.
            var innerFin = ((HybridFin)fin).innerFin;

            var nextFin = innerLoop.GetNextFin(innerFin);

            return HybridFin.Resolve(parent, nextFin);
        }

        /// <summary>
        /// Like GetNextEdge, this requires a HybridEdge argument and asks the kernel loop about its
        /// geomEdge.
        /// </summary>
        public bool EdgeIsReversed(IEdge edge) => innerLoop.EdgeIsReversed(((HybridEdge)edge).geomEdge);

        public ITopologyExtreme GetExtreme(IFrame frame) => ((ITopology)innerLoop).GetExtreme(frame);

        public Point3D ProjectPoint(Point3D point) => ((ISpatial)innerLoop).ProjectPoint(point);

        public bool ContainsPoint(Point3D point) => ((ISpatial)innerLoop).ContainsPoint(point);

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint) => ((IHasExtremePoints)innerLoop).TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint) => ((IHasExtremePoints)innerLoop).TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint);

        public Box GetBoundingBox(Matrix trans) => ((IBounded)innerLoop).GetBoundingBox(trans);

        /// <summary>
        /// Prefixed as for hybrid edges, so the wrapper can be told from the kernel loop.
        /// </summary>
        public string DebugToString() => "Hybrid Loop: " + ((IDebugToString)innerLoop).DebugToString();

        public void DebugWrite() => ((IDebugToString)innerLoop).DebugWrite();
    }
}
