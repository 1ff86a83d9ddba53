using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// The result of simplifying the surface of a face: the simpler surface and its V range.
    /// </summary>
    public class SimplifySurfaceResults
    {
        public ISurface Surface { get; set; }

        public double VMin { get; set; }

        public double VMax { get; set; }
    }
}
