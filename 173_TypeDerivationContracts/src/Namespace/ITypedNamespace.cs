using System.Collections.Generic;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Types;

namespace TypeDerivationContracts.Namespace
{
    public interface ITypedNamespace : INamespace
    {
        IParsedType GetType(string name);
        /// <summary>
        /// Tells what the name stands for (a type, an instance, a namespace...).
        /// </summary>
        IdentifierType GetIdentifierType(string name);
        /// <summary>
        /// Gives the names bound at the location (their last binding with no location), those of
        /// the enclosing namespaces too when includeParent is true.
        /// </summary>
        IDictionary<string, ITypeProxy> GetScope(ISourceLocation location, bool includeParent = true);
        /// <summary>
        /// Gives the folders that imports look in.
        /// </summary>
        ICollection<string> GetSearchPath();
        /// <summary>
        /// When checkParent is true, names in enclosing namespaces also count as taken.
        /// </summary>
        bool IsNameFree(string name, bool checkParent = true);
        /// <summary>
        /// The out name receives the name the loaded type is known by.
        /// </summary>
        bool IsTypeLoaded(IParsedType type, out string name);
    }
}
