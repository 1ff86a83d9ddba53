namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// An expression whose test narrows the types seen in the code it guards.
    /// </summary>
    public interface IScopedExpression : IExpression
    {
    }
}
