/*
 * Carries a body thickness relation's search info, thickness, comparison and from-seed flag to
 * scripting, all set by the constructor. SeedItems is the only property callers can assign.
 */
using System.Collections.Generic;

namespace OblaLio.Inference
{
    public class MidsurfaceBodyThicknessRelationScripter : ScripterBase, IPowerSelectionScripter
    {
        public MidsurfaceBodyThicknessRelationScripter(SearchInfo searchInfo, double thickness, MidsurfaceBodyThicknessRelation.ThicknessComparison comparison, bool fromSeed)
        {
            this.Thickness = thickness;
            this.Comparison = comparison;
            this.SearchInfo = searchInfo;
            this.FromSeed = fromSeed;
        }

        public double Thickness { get; private set; }

        public MidsurfaceBodyThicknessRelation.ThicknessComparison Comparison { get; private set; }

        public ICollection<IEvaluation> SeedItems { get; set; }

        public SearchInfo SearchInfo { get; private set; }
        public bool FromSeed { get; private set; }
    }
}
