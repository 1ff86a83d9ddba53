// Stand-in for the simulation setup data library's DefeatureSettings: the defeaturing settings of an HFSS setup, as set.
namespace Melmedex.Prireza.SimSetupData.Data
{
    public class DefeatureSettings
    {
        public bool UnionPolygons { get; set; }

        public bool UseDefeature { get; set; }

        public bool UseDefeatureAbsLength { get; set; }

        public bool RemoveFloatingGeometry { get; set; }

        public string DefeatureAbsLength { get; set; }

        public double DefeatureRatio { get; set; }

        public double SmallVoidArea { get; set; }
    }
}
