// Stand-in for the electronics layout database library's HFSSSimulationSetup: an HFSS setup of a cell, made from
// its setup data.
using Melmedex.Prireza.SimSetupData.Data;

namespace Melmedex.Prireza.Edb.Utility
{
    public class HFSSSimulationSetup
    {
        public HFSSSimulationSetup(SimSetupInfo<HFSSSimulationSettings> info)
        {
            Info = info;
        }

        internal SimSetupInfo<HFSSSimulationSettings> Info { get; }
    }
}
