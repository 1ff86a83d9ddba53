// Stand-in for the electronics layout database library's SIWaveSimulationSetup: an SIwave setup of a cell, made from
// its setup data.
using Melmedex.Prireza.SimSetupData.Data;
using Melmedex.Prireza.SimSetupData.Data.SIwave;

namespace Melmedex.Prireza.Edb.Utility
{
    public class SIWaveSimulationSetup
    {
        public SIWaveSimulationSetup(SimSetupInfo<SIWSimulationSettings> info)
        {
            Info = info;
        }

        internal SimSetupInfo<SIWSimulationSettings> Info { get; }
    }
}
