using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// An imprint problem area of one point to imprint onto its targets.
    /// </summary>
    public interface IImprintPointProblemArea : IImprintProblemArea
    {
        /// <summary>The point to imprint.</summary>
        Point3D Point { get; }
    }
}
