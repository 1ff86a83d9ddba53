namespace OblaLio
{
    /// <summary>
    /// A topology optimization constraint on the geometry (volume, thickness, molding direction).
    /// </summary>
    public interface ITopologyOptimizationGeometryConstraint
    {
    }
}
