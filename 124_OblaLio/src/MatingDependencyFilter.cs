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
        None = All
    }
}
