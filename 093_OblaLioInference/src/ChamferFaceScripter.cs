/*
 * Holds the parameters of a chamfer-face selection for scripting. It takes either explicit left
 * and right setbacks with a size comparison, or seed mode, where FromSeed is true and both
 * setbacks stay at their default of zero. Both constructors set Comparison and SearchInfo, while
 * SeedItems is set by neither and stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Inference
{
    public class ChamferFaceScripter : ScripterBase, IPowerSelectionScripter
    {
        public ChamferFaceScripter(double leftSetback, double rightSetback, SizeComparison comparison, SearchInfo searchInfo)
        {
            this.FromSeed = false;
            this.LeftSetback = leftSetback;
            this.RightSetback = rightSetback;
            this.Comparison = comparison;
            this.SearchInfo = searchInfo;
        }

        public ChamferFaceScripter(SizeComparison comparison, SearchInfo searchInfo)
        {
            this.FromSeed = true;
            this.Comparison = comparison;
            this.SearchInfo = searchInfo;
        }
        
        public double LeftSetback { get; private set; }
        public double RightSetback { get; private set; }
        public SizeComparison Comparison { get; private set; }
        public SearchInfo SearchInfo { get; private set; }
        public bool FromSeed { get; private set; }
        public System.Collections.Generic.ICollection<IEvaluation> SeedItems { get; set; }
    }
}
