namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// The names the running interpreter holds: its variables, the built-ins and what the scripts
    /// it ran have declared. Each script document's namespace takes it as its parent.
    /// </summary>
    public interface IInterpreterNamespace : ITypedNamespace
    {
        /// <summary>
        /// Takes in the names a script declared, after the script has run.
        /// </summary>
        void AddToScope(IDocumentNamespace other);

        /// <summary>
        /// Gets true if the name stands for a type that a run has loaded.
        /// </summary>
        bool IsTypeName(string name);
    }
}
