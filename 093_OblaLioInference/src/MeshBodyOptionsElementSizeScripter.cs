/*
 * Carries a snapshot of a body element-size relation into scripting. The relation's size arrives
 * as the radius argument along with its comparison, search info and seed flag, and all four are
 * fixed after construction. SeedItems is the only publicly settable property, and no constructor
 * assigns it.
 */
using System;
using System.Collections.Generic;
using OblaLio.Inference;

namespace OblaLio.Inference
{
    public class MeshBodyOptionsElementSizeScripter : ScripterBase, IPowerSelectionScripter
    {
        public MeshBodyOptionsElementSizeScripter(double radius, MeshBodyOptionsElementSizeRelation.MeshBodyOptionsElementSizeComparison comparison, SearchInfo searchInfo, bool fromSeed)
        {
            this.FromSeed = fromSeed;
            this.Radius = radius;
            this.Comparison = comparison;
            this.SearchInfo = searchInfo;
        }


        /// <summary>
        /// Size of elements to use
        /// </summary>
        public double Radius { get; private set; }
        public MeshBodyOptionsElementSizeRelation.MeshBodyOptionsElementSizeComparison Comparison { get; private set; }
        public SearchInfo SearchInfo { get; private set; }
        public bool FromSeed { get; private set; }
        public System.Collections.Generic.ICollection<IEvaluation> SeedItems { get; set; }
    }
}
