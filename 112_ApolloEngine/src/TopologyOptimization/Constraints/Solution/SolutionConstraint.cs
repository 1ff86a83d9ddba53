namespace Apollo.Engine.TopologyOptimization.Constraints.Solution
{
    /// <summary>
    /// Defines a constraint class that is used for the design
    /// </summary>
    public abstract class SolutionConstraint : IConstraint
    {
    }
}
