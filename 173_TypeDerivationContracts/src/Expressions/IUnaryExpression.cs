namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// An operator applied to one expression.
    /// </summary>
    public interface IUnaryExpression : IExpression
    {
    }
}
