/*
 * A type wrapper that adds InstanceType, a parsed type beside the inherited InnerType.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;

namespace TypeDerivationContracts.Types
{
    public interface IInstanceType : ITypeWrapper
    {
        IParsedType InstanceType { get; }
    }
}
