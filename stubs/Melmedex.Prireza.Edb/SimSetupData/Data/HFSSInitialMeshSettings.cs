// Stand-in for the simulation setup data library's initial mesh settings of an HFSS setup (its property
// InitialMeshSettings): lambda refinement, as set.
namespace Melmedex.Prireza.SimSetupData.Data
{
    public class HFSSInitialMeshSettings
    {
        public bool LambdaRefine { get; set; }

        public bool UseDefaultLambda { get; set; }

        public double MeshSizefactor { get; set; }
    }
}
