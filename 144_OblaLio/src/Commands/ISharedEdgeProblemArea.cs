using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>A shared edge: its curve.</summary>
    public interface ISharedEdgeProblemArea : ISharedProblemArea
    {
        /// <summary>The curve of the shared edge.</summary>
        ITrimmedCurve TrimmedCurve { get; }
    }
}
