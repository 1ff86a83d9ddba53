/*
 * Holds the element size, comparison, search info and seed flag that a
 * MeshFaceControlElementSizeRelation hands over for scripting, with the size stored as Radius.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Inference
{
    public class MeshFaceControlElementSizeScripter : ScripterBase, IPowerSelectionScripter
    {
        public MeshFaceControlElementSizeScripter(double radius, MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison comparison, SearchInfo searchInfo, bool fromSeed)
        {
            FromSeed = fromSeed;
            Radius = radius;
            Comparison = comparison;
            this.SearchInfo = searchInfo;
        }
        public double Radius { get; private set; }
        public MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison Comparison { get; private set; }
        public SearchInfo SearchInfo { get; private set; }
        public bool FromSeed { get; private set; }

        /// <summary>
        /// Unlike the other properties, this one is publicly settable and not filled by the
        /// constructor, so it stays null until a caller assigns it.
        /// </summary>
        public ICollection<IEvaluation> SeedItems { get; set; }
    }
}
