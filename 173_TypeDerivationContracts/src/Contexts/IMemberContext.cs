namespace TypeDerivationContracts.Contexts
{
    /// <summary>
    /// A context that answers a member access (after a dot, or the names of an import).
    /// </summary>
    public interface IMemberContext : IContext
    {
    }
}
