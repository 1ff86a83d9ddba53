// Stand-in for the simulation setup data library's CurveApproxSettings: the curve approximation settings of an HFSS setup, as set.
namespace Melmedex.Prireza.SimSetupData.Data
{
    public class CurveApproxSettings
    {
        public string ArcAngle { get; set; }

        public string StartAzimuth { get; set; }

        public int MaxArcPoints { get; set; }

        public bool UseArcToChordError { get; set; }

        public string ArcToChordError { get; set; }
    }
}
