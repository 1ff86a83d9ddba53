/*
 * An instance type with a fixed assumed type and a settable cast type.
 */
namespace TypeDerivationContracts.Types
{
    public interface ITypeCast : IInstanceType
    {
        IParsedType AssumedType { get; }
        IParsedType CastedType { get; set; }
    }
}
