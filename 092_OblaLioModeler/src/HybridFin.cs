/*
 * Wraps a kernel fin so that it belongs to a hybrid body. Two static maps share one lock: one maps
 * the kernel fin's combined modeler-and-value key to a hybrid key, and the other maps that hybrid
 * key to the wrapper, so Resolve hands back one wrapper per kernel fin key. Navigation members
 * pass the kernel result back through the matching Resolve with this fin's parent, so any topology
 * reached stays in hybrid form. Geometric queries and the reversal and lost-support settings go
 * straight to the kernel fin.
 */
using System;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public class HybridFin : IFin
    {
        /// <summary>
        /// Body given when the wrapper was first made; Body returns it, and every Resolve call here
        /// receives it, so any topology reached shares it.
        /// </summary>
        HybridBody parent;
        /// <summary>
        /// Internal so that HybridLoop.GetNextFin can unwrap a hybrid fin back to its kernel fin.
        /// </summary>
        internal IFin innerFin;
        /// <summary>
        /// Hybrid key handed out by HybridModeler.Instance.AddTopology; Key reports it, and
        /// Resolve(int) looks the wrapper up by it.
        /// </summary>
        int key;

        /// <summary>
        /// Only Resolve calls this, and it does so while holding the lock on innerKeyDictionary, so
        /// here the lock is taken again inside the one already held.
        /// </summary>
        private HybridFin(HybridBody parent, IFin innerFin)
        {
            this.parent = parent;
            this.innerFin = innerFin;
            key = HybridModeler.Instance.AddTopology(this);

            // Packs the kernel key into one long, with the modeler in the high 32 bits and the
            // value in the low ones, so equal values from different modelers stay apart; modeler 2
            // with value 7 gives 2 × 2^32 + 7 = 8589934599.
            long innerKey = ((long)innerFin.Key.Modeler) << 32 | innerFin.Key.Value;

            // innerKeyDictionary is the lock object for both maps, so any reader taking the same
            // lock sees both entries added together.
            ThreadHelper.Monitor.Enter(innerKeyDictionary);
            try
            {
                // Indexer assignment overwrites any earlier entry for the same kernel key instead
                // of throwing.
                innerKeyDictionary[innerKey] = key;
                hybridKeyDictionary[key] = this;
            }
            finally
            {
                ThreadHelper.Monitor.Exit(innerKeyDictionary);
            }
        }

        static Dictionary<long, int> innerKeyDictionary = new Dictionary<long, int>();
        static Dictionary<int, HybridFin> hybridKeyDictionary = new Dictionary<int, HybridFin>();

        /// <summary>
        /// Returns the cached wrapper for this kernel fin, or creates and registers a new one. The
        /// lookup and creation run under the lock on innerKeyDictionary. The parent is used only when a new wrapper is created; a
        /// cached wrapper keeps its original parent.
        /// </summary>
        public static HybridFin Resolve(HybridBody parent, IFin innerFin)
        {
            long innerKey = ((long)innerFin.Key.Modeler) << 32 | innerFin.Key.Value;

            ThreadHelper.Monitor.Enter(innerKeyDictionary);
            try
            {
                if (innerKeyDictionary.TryGetValue(innerKey, out int hybridKey))
                {
                    if (hybridKeyDictionary.TryGetValue(hybridKey, out HybridFin result))
                    {
                        return result;
                    }
                }

                return new HybridFin(parent, innerFin);
            }
            finally
            {
                ThreadHelper.Monitor.Exit(innerKeyDictionary);
            }
        }

        /// <summary>
        /// Finds a wrapper by its hybrid key alone; a key under which no fin wrapper was registered
        /// gives null.
        /// </summary>
        public static HybridFin Resolve(int key)
        {
            // Takes the innerKeyDictionary lock even though only hybridKeyDictionary is read,
            // because that one lock guards both maps.
            ThreadHelper.Monitor.Enter(innerKeyDictionary);
            try
            {
                if (hybridKeyDictionary.TryGetValue(key, out HybridFin innerFin))
                {
                    return innerFin;
                }
            }
            finally
            {
                ThreadHelper.Monitor.Exit(innerKeyDictionary);
            }
            return null;
        }

        public Key<IFin> Key => new Key<IFin>(key, ModelerImplementation.Hybrid);

        /// <summary>
        /// Each navigation result is resolved again with this fin's parent, so asking twice gives
        /// the same wrapper object.
        /// </summary>
        public IFin Next => Resolve(parent, innerFin.Next);

        public IFin Previous => Resolve(parent, innerFin.Previous);

        public ILoop Loop => HybridLoop.Resolve(parent, innerFin.Loop);

        public IFace Face => HybridFace.Resolve(parent, innerFin.Face);

        public BoxUV BoxUV => innerFin.BoxUV;

        public IEdge Edge => HybridEdge.Resolve(parent, innerFin.Edge);

        /// <summary>
        /// Setting writes through to the kernel fin; the wrapper keeps no copy of the value.
        /// </summary>
        public bool IsReversed { get => innerFin.IsReversed; set => innerFin.IsReversed = value; }

        public ISurface LostSupport { get => innerFin.LostSupport; set => innerFin.LostSupport = value; }

        /// <summary>
        /// A kernel fin may have no start or end vertex; in that case null is passed on without
        /// resolving.
        /// </summary>
        public IVertex Start => innerFin.Start == null ? null : HybridVertex.Resolve(parent, innerFin.Start);

        public IVertex End => innerFin.End == null ? null : HybridVertex.Resolve(parent, innerFin.End);

        /// <summary>
        /// The kernel fin must also implement ITopologyWithPrecision, or the cast throws
        /// InvalidCastException; the other interface casts below follow the same rule.
        /// </summary>
        public double Precision => ((ITopologyWithPrecision)innerFin).Precision;

        public bool HasPrecision => ((ITopologyWithPrecision)innerFin).HasPrecision;

        /// <summary>
        /// Returns the stored parent instead of asking the kernel fin, so the answer is always the
        /// hybrid body.
        /// </summary>
        public IBody Body => parent;

        public bool IsDeleted => ((ITopology)innerFin).IsDeleted;

        /// <summary>
        /// The explicit ITopology key carries the same hybrid number as Key, so both views name the
        /// same wrapper.
        /// </summary>
        Key<ITopology> ITopology.Key => new Key<ITopology>(key, ModelerImplementation.Hybrid);

        [Obsolete]
        public IModel Model => ((ITopology)innerFin).Model;

        public BSplineData GetPcurve() => innerFin.GetPcurve();

        public ITrimmedCurve GetTrimmedCurveCopy() => innerFin.GetTrimmedCurveCopy();

        public bool Create2DCurve() => innerFin.Create2DCurve();

        public Direction EvaluateOutwardNormalAtProportion(double proportion) => innerFin.EvaluateOutwardNormalAtProportion(proportion);

        public Direction EvaluateOutwardNormalAtParameter(double parameter) => innerFin.EvaluateOutwardNormalAtParameter(parameter);

        public double ComputePrecision() => ((ITopologyWithPrecision)innerFin).ComputePrecision();

        public ITopologyExtreme GetExtreme(IFrame frame) => ((ITopology)innerFin).GetExtreme(frame);

        public Point3D ProjectPoint(Point3D point) => ((ISpatial)innerFin).ProjectPoint(point);

        public bool ContainsPoint(Point3D point) => ((ISpatial)innerFin).ContainsPoint(point);

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint) => ((IHasExtremePoints)innerFin).TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint) => ((IHasExtremePoints)innerFin).TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint);

        public Box GetBoundingBox(Matrix trans) => ((IBounded)innerFin).GetBoundingBox(trans);

        /// <summary>
        /// Prefixed as for hybrid edges, so the wrapper can be told from the kernel fin.
        /// </summary>
        public string DebugToString() => "Hybrid Fin: " + innerFin.DebugToString();

        public void DebugWrite() => innerFin.DebugWrite();
    }
}
