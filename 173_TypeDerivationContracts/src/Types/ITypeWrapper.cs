/*
 * A parsed type that wraps another, exposed as InnerType.
 */
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;

namespace TypeDerivationContracts.Types
{
    public interface ITypeWrapper : IParsedType
    {
        IParsedType InnerType { get; }
    }
}
