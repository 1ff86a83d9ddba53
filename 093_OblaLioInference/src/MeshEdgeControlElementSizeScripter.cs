/*
 * Holds what a mesh edge element size relation hands to scripting: the size, the comparison, the
 * search info and whether the size still comes from the seed edge. The constructor sets these, and
 * SeedItems is the only property left for callers to assign.
 */
using System.Collections.Generic;
namespace OblaLio.Inference
{
    public class MeshEdgeControlElementSizeScripter : ScripterBase, IPowerSelectionScripter
    {
        public MeshEdgeControlElementSizeScripter(
            double radius, MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison comparison, SearchInfo searchInfo, bool fromSeed)
        {
            this.FromSeed = fromSeed;
            // The element size arrives in the parameter named radius and is exposed as Radius.
            this.Radius = radius;
            this.Comparison = comparison;

            this.SearchInfo = searchInfo;
        }

        public double Radius { get; private set; }

        public MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison Comparison { get; private set; }

        public ICollection<IEvaluation> SeedItems { get; set; }
        public SearchInfo SearchInfo { get; private set; }
        public bool FromSeed { get; private set; }
    }
}
