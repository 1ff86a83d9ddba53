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
        Converged,
        // The special results module's spelling of Paused: a suspended solve.
        Suspend = Paused
    }
}
