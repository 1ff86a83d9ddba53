// Stand-in for the simulation setup data library's SimSetupInfo: a named simulation setup: its solver settings and
// its frequency sweeps, as set.
using System.Collections.Generic;

namespace Melmedex.Prireza.SimSetupData.Data
{
    public class SimSetupInfo<T> where T : new()
    {
        public string Name { get; set; } = "";

        public T SimulationSettings { get; set; } = new T();

        public List<SweepData> SweepDataList { get; set; } = new List<SweepData>();
    }
}
