/*
 * Carries a snapshot of a face element-size relation into scripting. The size arrives as the
 * radius argument with the comparison, search info and seed flag, and none of these can change
 * after construction. SeedItems alone is publicly settable and starts unassigned.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Inference
{
    public class MeshFaceOptionsElementSizeScripter : ScripterBase, IPowerSelectionScripter
    {
        public MeshFaceOptionsElementSizeScripter(double radius, MeshFaceOptionsElementSizeRelation.MeshFaceOptionsElementSizeComparison comparison, SearchInfo searchInfo, bool fromSeed)
        {
            this.FromSeed = fromSeed;
            this.Radius = radius;
            this.Comparison = comparison;
            this.SearchInfo = searchInfo;
        }


        /// <summary>
        /// Size of elements for faces
        /// </summary>
        public double Radius { get; private set; }
        public MeshFaceOptionsElementSizeRelation.MeshFaceOptionsElementSizeComparison Comparison { get; private set; }
        public SearchInfo SearchInfo { get; private set; }
        public bool FromSeed { get; private set; }
        public System.Collections.Generic.ICollection<IEvaluation> SeedItems { get; set; }
    }
}
