using ScriptFoundation.Source;
using TypeDerivationContracts.Types;

namespace TypeDerivationContracts.Namespace
{
    public interface ITypedNamespace : INamespace
    {
        IParsedType GetType(string name);
        /// <summary>
        /// When checkParent is true, names in enclosing namespaces also count as taken.
        /// </summary>
        bool IsNameFree(string name, bool checkParent);
        /// <summary>
        /// The out name receives the name the loaded type is known by.
        /// </summary>
        bool IsTypeLoaded(IParsedType type, out string name);
    }
}
