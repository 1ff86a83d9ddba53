/*
 * A parsed type that also exposes the imported object, typed only as object.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;

namespace TypeDerivationContracts.Types
{
    public interface IImportedType : IParsedType
    {
        object ImportedObject { get; }
    }
}
