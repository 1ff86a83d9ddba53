// Stand-in for the simulation setup data library's SIWDCAdvancedSettings: the DC advanced settings of an SIwave setup, as set.
namespace Melmedex.Prireza.SimSetupData.Data.SIwave
{
    public class SIWDCAdvancedSettings
    {
        public string DcMinPlaneAreaToMesh { get; set; }

        public string DcMinVoidAreaToMesh { get; set; }

        public string MaxInitMeshEdgeLength { get; set; }

        public bool MeshBws { get; set; }

        public int NumBwSides { get; set; }

        public bool MeshVias { get; set; }

        public int NumViaSides { get; set; }

        public bool PerformAdaptiveRefinement { get; set; }

        public int MinNumPasses { get; set; }

        public int MaxNumPasses { get; set; }

        public double PercentLocalRefinement { get; set; }

        public double EnergyError { get; set; }

        public bool RefineBws { get; set; }

        public bool RefineVias { get; set; }
    }
}
