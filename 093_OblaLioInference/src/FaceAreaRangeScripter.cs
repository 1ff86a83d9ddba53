/*
 * Carries a face-area range search as plain values for scripting. It holds the bounds, the search
 * info, whether the bounds come from the seed, and a seed set that starts with the second seed
 * face.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Inference {
    public class FaceAreaRangeScripter : ScripterBase, IPowerSelectionScripter {
        public FaceAreaRangeScripter(double min, double max, INominalFace faceB, SearchInfo searchInfo, bool fromSeed) {
            this.FromSeed = fromSeed;
            Min = min;
            Max = max;
            SearchInfo = searchInfo;           
            seeds = new Set<IEvaluation> { faceB };			
        }
        public double Min { get; private set; }
        public double Max { get; private set; }
        public SearchInfo SearchInfo { get; private set; }
        public bool FromSeed { get; private set; }
        public ICollection<IEvaluation> SeedItems {
            get { return seeds; }
            // Adds to the existing seeds rather than replacing them; a null value is ignored.
            set {
                if (value == null) {
                    return;
                }
                foreach (var item in value) {
                    seeds.Add(item);
                }
            }
        }       
       
        private ICollection<IEvaluation> seeds;
    }
} // namespace
