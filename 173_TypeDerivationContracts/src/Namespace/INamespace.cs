namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// A set of names a script sees: a document's own or the running interpreter's.
    /// </summary>
    public interface INamespace
    {
    }
}
