namespace TypeDerivationContracts.Types
{
    /// <summary>
    /// Names the expression, in its scope, that a type cast applies to; the key of a document's type casts.
    /// </summary>
    public interface ITypeCastKey
    {
    }
}
