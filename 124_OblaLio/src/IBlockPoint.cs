using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents a block point.
    /// </summary>
    public interface IBlockPoint : IEvaluation
    {
        /// <summary>
        /// Position of the point.
        /// </summary>
        Point3D Position { get; set; }

        /// <summary>
        /// Dimension of the mesh at that point.
        /// </summary>
        int Dimension { get; set; }
    }
}
