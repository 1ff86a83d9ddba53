namespace ApolloAdapter
{
    /// <summary>
    /// What the transient solver (IApolloTransientSolver) gives its callers: the end time that means
    /// no end. The special results module sets it when the end time is switched off and accepts end
    /// times up to it; it is double.MaxValue, as the module's own end-time handlers use for none.
    /// </summary>
    public static class ApolloTransientSolver
    {
        public const double InfiniteEndTime = double.MaxValue;
    }
}
