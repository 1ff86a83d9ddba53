/*
 * Carries a hole radius search as plain values for scripting. The three-argument constructor
 * records an explicit radius with FromSeed false. The two-argument one leaves Radius at zero with
 * FromSeed true, so the radius comes from the seed. SeedItems starts null and can be set freely.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Inference {
    public class HoleFaceScripter :  ScripterBase, IPowerSelectionScripter {
        public HoleFaceScripter(double radius, HoleFaceRelation.HoleComparison comparison, SearchInfo searchInfo) {
          FromSeed = false;            
          Radius = radius;                                            
          Comparison = comparison; 
          SearchInfo = searchInfo;   
        }
        public HoleFaceScripter(HoleFaceRelation.HoleComparison comparison, SearchInfo searchInfo) {
          FromSeed = true;  
          Comparison = comparison;           
          SearchInfo = searchInfo;                        
        }  
        public double Radius { get; private set; }
        public HoleFaceRelation.HoleComparison Comparison { get; private set; }
        public SearchInfo SearchInfo { get; private set; }
        public bool FromSeed { get; private set; }
        public ICollection<IEvaluation> SeedItems { get; set; }                 
    }
} // namespace
