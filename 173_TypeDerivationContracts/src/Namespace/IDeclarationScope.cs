using TypeDerivationContracts.Expressions;

namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// The scope a declaration opens (class, function, lambda); the declaration sets itself here.
    /// </summary>
    public interface IDeclarationScope : IScope
    {
        IScopedStatement Declaration { get; set; }
    }
}
