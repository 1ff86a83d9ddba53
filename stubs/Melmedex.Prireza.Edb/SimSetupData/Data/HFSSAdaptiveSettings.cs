// Stand-in for the simulation setup data library's adaptive settings of an HFSS setup (its property
// AdaptiveSettings): whether it adapts, at which frequencies, and its pass limits, as set.
using System.Collections.Generic;

namespace Melmedex.Prireza.SimSetupData.Data
{
    public class HFSSAdaptiveSettings
    {
        public bool DoAdaptive { get; set; }

        public List<AdaptiveFrequencyData> AdaptiveFrequencyDataList { get; set; } = new List<AdaptiveFrequencyData>();

        public int MaxRefinePerPass { get; set; }

        public int MinPasses { get; set; }

        public int MinConvergedPasses { get; set; }
    }
}
