namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// A statement that stands for the one statement inside it.
    /// </summary>
    public interface IStatementWrapper : IStatement
    {
        IStatement InnerStatement { get; }
    }
}
