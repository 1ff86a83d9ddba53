namespace ApolloAdapter
{
    /// <summary>
    /// Unknown is the default value, zero.
    /// </summary>
    public enum SolverState
    {
        Unknown,
        NotStarted,
        Running,
        Paused,
        Converged
    }
}
