/*
 * A type proxy that also carries a name.
 */
namespace TypeDerivationContracts.Types
{
    public interface INamedTypeProxy : ITypeProxy
    {
        string Name { get; }
    }
}
