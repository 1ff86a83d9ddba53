namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// An expression in brackets.
    /// </summary>
    public interface IParenthesisExpression : IExpressionWrapper
    {
    }
}
