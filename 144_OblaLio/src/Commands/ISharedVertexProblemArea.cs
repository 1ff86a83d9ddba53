using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>A shared vertex: where it is.</summary>
    public interface ISharedVertexProblemArea : ISharedProblemArea
    {
        /// <summary>The position of the shared vertex.</summary>
        Point3D Location { get; }
    }
}
