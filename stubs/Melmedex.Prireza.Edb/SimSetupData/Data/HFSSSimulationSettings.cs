// Stand-in for the simulation setup data library's HFSSSimulationSettings: the settings of an HFSS setup, each group
// as set.
namespace Melmedex.Prireza.SimSetupData.Data
{
    public class HFSSSimulationSettings
    {
        public HFSSAdaptiveSettings AdaptiveSettings { get; set; } = new HFSSAdaptiveSettings();

        public HFSSInitialMeshSettings InitialMeshSettings { get; set; } = new HFSSInitialMeshSettings();

        public HFSSSolverSettings HFSSSolverSettings { get; set; } = new HFSSSolverSettings();

        public DefeatureSettings DefeatureSettings { get; set; } = new DefeatureSettings();

        public ViaSettings ViaSettings { get; set; } = new ViaSettings();

        public CurveApproxSettings CurveApproxSettings { get; set; } = new CurveApproxSettings();
    }
}
