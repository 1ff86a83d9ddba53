namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// An expression that stands for the one expression inside it (an argument, a bracketed expression).
    /// </summary>
    public interface IExpressionWrapper : IExpression
    {
        IExpression InnerExpression { get; }
    }
}
