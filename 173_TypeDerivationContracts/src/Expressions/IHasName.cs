namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// A node that declares a name (a class or a method statement).
    /// </summary>
    public interface IHasName
    {
        string Name { get; }
    }
}
