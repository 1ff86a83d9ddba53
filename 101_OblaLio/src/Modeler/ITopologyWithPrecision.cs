/*
 * Adds a stored precision, a flag for having one, and a way to compute it.
 */
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface ITopologyWithPrecision : ITopology
    {
        double Precision { get; }
        double ComputePrecision();
        bool HasPrecision { get; }
    }
}
