/*
 * Caches dihedral renderings for design edges grouped by body and tracks the overall dihedral
 * range across them. Invalidate, Clear and assigning Edges set a dirty flag. CheckUpdate then
 * rebuilds each entry whose rendering is missing or was built at another density, reuses the rest,
 * and recomputes the range. TryGetMinMax runs CheckUpdate before reporting that range. Clear
 * disposes every entry before emptying the map.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// EdgesDihedral info
    /// </summary>
    public class AnalysisEdgesDihedralDrawInfo
    {
        /// <summary>
        /// Set by Invalidate, Clear and the Edges setter and cleared only at the end of
        /// CheckUpdate, so until then the range and caches may be stale.
        /// </summary>
        internal bool needUpdate;

        public AnalysisEdgesDihedralDrawInfo()
        {
        }

        /// <summary>
        /// Both stay 0 until the first CheckUpdate pass; after that they span the stored min and
        /// max of all entries.
        /// </summary>
        internal double minDihedral = 0;
        internal double maxDihedral = 0;

        protected Dictionary<IDesignBody, Dictionary<IDesignEdge, AnalysisDihedralEdgeDrawInfo>> edges =
                         new Dictionary<IDesignBody, Dictionary<IDesignEdge, AnalysisDihedralEdgeDrawInfo>>();

        public Dictionary<IDesignBody, Dictionary<IDesignEdge, AnalysisDihedralEdgeDrawInfo>> Edges
        {
            get { return edges; }
            set { edges = value; needUpdate = true; }
        }

        public bool IsEmpty
        {
            get { return this.edges.Count == 0; }
        }

        public void Invalidate()
        {
            needUpdate = true;
        }

        public bool TryGetMinMax(GraphicsScene scene, IAnalysisDihedralOptions options, out double min, out double max)
        {
            CheckUpdate(scene, options);
            min = minDihedral;
            max = maxDihedral;

            // With no edges a pass leaves min at double.MaxValue and max at double.MinValue, so
            // this returns false.
            return min <= max;
        }

        // For cache purposes
        internal double height;

        public void CheckUpdate(GraphicsScene scene, IAnalysisDihedralOptions options)
        {
            if (needUpdate)
            {
                // A step of -1 means none has been chosen yet in this pass; the first entry
                // visited supplies it, and every later rebuild in the same pass reuses it.
                double step = -1;
                height = -1;
                maxDihedral = double.MinValue;
                minDihedral = double.MaxValue;
                foreach (KeyValuePair<IDesignBody, Dictionary<IDesignEdge, AnalysisDihedralEdgeDrawInfo>> pair in edges)
                {
                    foreach (KeyValuePair<IDesignEdge, AnalysisDihedralEdgeDrawInfo> edge in pair.Value)
                    {
                        AnalysisDihedralEdgeDrawInfo eInfo = edge.Value;
                        if (eInfo.rendering == null || eInfo.density != options.EdgeDihedralDensity)
                        {
                            IEdge edgeIGeometry = edge.Key.ModelerEdge;
                            eInfo.density = options.EdgeDihedralDensity;
                            if (step < 0)
                            {
                                // Step and height scale with pixel size, e.g. PixelSize 0.01 and
                                // density 5 give step 0.05 and height 0.4.
                                step = scene.PixelSize * eInfo.density;
                                height = scene.PixelSize * 40;
                            }
                            eInfo.step = step;
                            double min, max;
                            IList<Pair<Point3D, Vector>> rendering;
                            // Results are stored only when the bisectors were found and max
                            // exceeds zero within length accuracy; otherwise the entry keeps its
                            // earlier rendering and range but already carries the new density.
                            if (
                                EdgeHelper.TryGetDihedralBisectors(edgeIGeometry, step, true, out rendering, out min, out max) &&
                                Accuracy.CompareLength(max, 0) > 0)
                            {
                                eInfo.rendering = rendering;
                                eInfo.min = min;
                                eInfo.max = max;
                                eInfo.height = height;
                            }
                        }
                        else if (step < 0)
                        {
                            step = eInfo.step;
                            height = eInfo.height;
                        }
                        // Every entry's stored range is folded in, whether it was rebuilt in this
                        // pass or taken from cache.
                        if (maxDihedral < eInfo.max)
                            maxDihedral = eInfo.max;
                        if (minDihedral > eInfo.min)
                            minDihedral = eInfo.min;
                    }
                }
                needUpdate = false;
            }
        }

        public void Clear()
        {
            foreach (Dictionary<IDesignEdge, AnalysisDihedralEdgeDrawInfo> dict in edges.Values)
            {
                if (dict.Values != null)
                {
                    foreach (AnalysisDihedralEdgeDrawInfo eInfo in dict.Values)
                        eInfo.Dispose();
                }
            }
            edges.Clear();
            needUpdate = true;
        }
    }
}
