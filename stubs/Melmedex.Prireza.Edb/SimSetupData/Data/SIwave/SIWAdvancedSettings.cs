// Stand-in for the simulation setup data library's SIWAdvancedSettings: the advanced settings of an SIwave setup, as set.
namespace Melmedex.Prireza.SimSetupData.Data.SIwave
{
    public class SIWAdvancedSettings
    {
        public bool IncludeCoPlaneCoupling { get; set; }

        public bool IncludeInterPlaneCoupling { get; set; }

        public bool IncludeSplitPlaneCoupling { get; set; }

        public bool IncludeFringeCoupling { get; set; }

        public bool IncludeTraceCoupling { get; set; }

        public string XtalkThreshold { get; set; }

        public string MinVoidArea { get; set; }

        public string MinPadAreaToMesh { get; set; }

        public string MinPlaneAreaToMesh { get; set; }

        public string SnapLengthThreshold { get; set; }

        public bool MeshAutoMatic { get; set; }

        public string MeshFrequency { get; set; }

        public bool ReturnCurrentDistribution { get; set; }

        public bool IncludeVISources { get; set; }

        public bool IncludeInfGnd { get; set; }

        public string InfGndLocation { get; set; }

        public bool PerformERC { get; set; }

        public bool IgnoreNonFunctionalPads { get; set; }
    }
}
