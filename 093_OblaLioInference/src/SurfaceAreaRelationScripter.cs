/*
 * Carries a copy of a BodySurfaceAreaRelation's search info, area, comparison and seed flag for
 * scripting. Private setters fix these values at construction.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Inference
{
    public class SurfaceAreaRelationScripter : ScripterBase, IPowerSelectionScripter
    {
        public SurfaceAreaRelationScripter(SearchInfo searchInfo, double surfaceArea, BodySurfaceAreaRelation.SurfaceAreaComparison comparison, bool fromSeed)
        {
            SurfaceArea = surfaceArea;
            Comparison = comparison;
            this.SearchInfo = searchInfo;
            FromSeed = fromSeed;
        }
        public double SurfaceArea { get; private set; }
        public BodySurfaceAreaRelation.SurfaceAreaComparison Comparison { get; private set; }
        public SearchInfo SearchInfo { get; private set; }
        public bool FromSeed { get; private set; }

        /// <summary>
        /// The only property settable from outside. The constructor leaves it null until a caller
        /// assigns it.
        /// </summary>
        public ICollection<IEvaluation> SeedItems { get; set; }
    }
}
