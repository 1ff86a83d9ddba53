namespace OblaLio
{
    /// <summary>
    /// Resolvable is zero and so is the default filter.
    /// </summary>
    public enum MatingDependencyFilter
    { 
        Resolvable,
        All,
        ComponentsOnly = Resolvable,
        None = All,
        // The dependencies a component has on what it is mated to: the resolvable ones.
        UpstreamDependencies = Resolvable
    }
}
