namespace Apollo.Engine.TopologyOptimization.Constraints
{
    /// <summary>
    /// Defines a constraint that a topology optimization must satisfy: a geometry constraint on the design
    /// or a solution constraint on a solution's results.
    /// </summary>
    public interface IConstraint
    {
    }
}
