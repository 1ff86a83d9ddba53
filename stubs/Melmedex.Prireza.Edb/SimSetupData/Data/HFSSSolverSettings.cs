// Stand-in for the simulation setup data library's solver settings of an HFSS setup (its property
// HFSSSolverSettings): basis order and iterative solver, as set.
namespace Melmedex.Prireza.SimSetupData.Data
{
    public class HFSSSolverSettings
    {
        public int OrderBasis { get; set; }

        public bool UseHFSSIterativeSolver { get; set; }

        public double RelativeResidual { get; set; }
    }
}
