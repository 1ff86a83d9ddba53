namespace OblaLio
{
    /// <summary>
    /// A topology optimization constraint on a solution's response (compliance, frequency).
    /// </summary>
    public interface ITopologyOptimizationSolutionConstraint
    {
    }
}
