namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// A node that does something rather than give a value.
    /// </summary>
    public interface IStatement : INode
    {
    }
}
