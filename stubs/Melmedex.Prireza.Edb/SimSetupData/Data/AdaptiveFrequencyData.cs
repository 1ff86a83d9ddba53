// Stand-in for the simulation setup data library's AdaptiveFrequencyData: a frequency at which an HFSS setup adapts
// its mesh, with its pass limit and the largest change of S allowed, as set.
namespace Melmedex.Prireza.SimSetupData.Data
{
    public class AdaptiveFrequencyData
    {
        public string AdaptiveFrequency { get; set; }

        public int MaxPasses { get; set; }

        public string MaxDelta { get; set; }
    }
}
