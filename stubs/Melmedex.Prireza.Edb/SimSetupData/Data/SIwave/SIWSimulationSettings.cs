// Stand-in for the simulation setup data library's SIWSimulationSettings: the settings of an SIwave setup: slider
// positions, custom settings and their groups, as set.
namespace Melmedex.Prireza.SimSetupData.Data.SIwave
{
    public class SIWSimulationSettings
    {
        public bool UseSISettings { get; set; }

        public int SISliderPos { get; set; }

        public int PISliderPos { get; set; }

        public bool UseCustomSettings { get; set; }

        public SIWAdvancedSettings AdvancedSettings { get; set; } = new SIWAdvancedSettings();

        public SIWDCSettings DCSettings { get; set; } = new SIWDCSettings();

        public SIWDCAdvancedSettings DCAdvancedSettings { get; set; } = new SIWDCAdvancedSettings();
    }
}
