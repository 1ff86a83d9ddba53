namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// An operator applied to two expressions.
    /// </summary>
    public interface IBinaryExpression : IExpression
    {
    }
}
