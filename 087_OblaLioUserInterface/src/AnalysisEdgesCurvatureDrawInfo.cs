/*
 * Holds the edge curvature render cache as a two-level map, keyed by evaluation at both levels,
 * down to each edge's AnalysisCurvatureEdgeDrawInfo, together with a public flag saying that cache
 * must be rebuilt.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// EdgesCurvature info
    /// </summary>
    public class AnalysisEdgesCurvatureDrawInfo
    {
        /// <summary>
        /// Indicate previous render info need to update
        /// </summary>

        internal bool needUpdateEdgeCurvature;
        public bool NeedUpdateEdgeCurvature
        {
            get { return needUpdateEdgeCurvature; }
            set { needUpdateEdgeCurvature = value; }
        }

        /// <summary>
        /// Edges computed curvature
        /// </summary>
        internal Dictionary<IEvaluation, Dictionary<IEvaluation, AnalysisCurvatureEdgeDrawInfo>> edges =
                         new Dictionary<IEvaluation, Dictionary<IEvaluation, AnalysisCurvatureEdgeDrawInfo>>();

        /// <summary>
        /// Assigning a new map leaves the update flag as it is, so callers set
        /// NeedUpdateEdgeCurvature themselves when they swap it.
        /// </summary>
        public Dictionary<IEvaluation, Dictionary<IEvaluation, AnalysisCurvatureEdgeDrawInfo>> Edges
        {
            get { return edges; }
            set { edges = value; }
        }

    }
}
