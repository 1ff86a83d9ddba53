// Stand-in for the simulation setup data library's SIWDCSettings: the DC settings of an SIwave setup, as set.
namespace Melmedex.Prireza.SimSetupData.Data.SIwave
{
    public class SIWDCSettings
    {
        public bool ComputeInductance { get; set; }

        public bool UseDCCustomSettings { get; set; }

        public bool PlotJV { get; set; }

        public string ContactRadius { get; set; }
    }
}
