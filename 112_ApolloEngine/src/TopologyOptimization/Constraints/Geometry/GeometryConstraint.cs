namespace Apollo.Engine.TopologyOptimization.Constraints.Geometry
{
    /// <summary>
    /// Defines a constraint class that is used for the design
    /// </summary>
    public abstract class GeometryConstraint : IConstraint
    {
    }
}
