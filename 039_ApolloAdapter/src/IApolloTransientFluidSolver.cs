namespace ApolloAdapter
{
    /// <summary>
    /// A transient solver of a fluid solution: the one kind that offers time-averaged results
    /// (TimeResultFiltering) and keeps its pause button idle while it runs.
    /// </summary>
    public interface IApolloTransientFluidSolver : IApolloTransientSolver
    {
    }
}
