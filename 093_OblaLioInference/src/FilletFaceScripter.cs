/*
 * Carries a fillet radius search as plain values for scripting. The five-argument constructor
 * records explicit radii and sets FromSeed false. The three-argument one leaves Radius and
 * MinRadius at zero and sets FromSeed true, so the radii are to be taken from the seed. SeedItems
 * starts null and can be set freely.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Inference {
    public class FilletFaceScripter :  ScripterBase, IPowerSelectionScripter {
        public FilletFaceScripter(double radius, double minRadius, FilletFaceRelation.FilletComparison comparison, FilletFaceRelation.FilletFilter filter, SearchInfo searchInfo)  {
          FromSeed = false;            
          Radius = radius;
          MinRadius = minRadius;   
          Filter = filter;              
          Comparison = comparison; 
          SearchInfo = searchInfo;                
        }
        public FilletFaceScripter(FilletFaceRelation.FilletComparison comparison, FilletFaceRelation.FilletFilter filter, SearchInfo searchInfo) {
          FromSeed = true;  
          Comparison = comparison; 
          Filter = filter;           
          SearchInfo = searchInfo;                        
        }  

        public double Radius { get; private set; }
        public double MinRadius { get; private set; }
        public FilletFaceRelation.FilletComparison Comparison { get; private set; }
        public FilletFaceRelation.FilletFilter Filter { get; private set; }
        public SearchInfo SearchInfo { get; private set; }
        public bool FromSeed { get; private set; }
        public ICollection<IEvaluation> SeedItems { get; set; }
    }
} // namespace
