using ScriptFoundation.Source;
using System;
using System.Collections.Generic;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Types;

namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// The names a script document sees: its imports, its declarations and the types loaded for it.
    /// </summary>
    public interface IDocumentNamespace
    {
        /// <summary>
        /// Gets or sets the name (the scope path) of the namespace.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Gets the type casts the user gave, by the expression they apply to.
        /// </summary>
        IDictionary<ITypeCastKey, ITypeCast> TypeCasts { get; }

        /// <summary>
        /// Registers the declaration's name in the namespace.
        /// </summary>
        void AddDeclaration(IDeclaration declaration);

        /// <summary>
        /// Makes the expression text resolve to the given type from now on.
        /// </summary>
        void AddHardCast(string expression, IParsedType type);

        /// <summary>
        /// Caches the type derived for the expression.
        /// </summary>
        void CacheType(INode expression, IParsedType type);

        /// <summary>
        /// Gives the type cached for the expression, if any.
        /// </summary>
        bool TryGetFromCache(INode expression, out IParsedType type);

        /// <summary>
        /// Gives the extension methods visible in the namespace for the type, its bases and its
        /// interfaces, by method name.
        /// </summary>
        IDictionary<string, ExtensionMethodPair> GetExtensionMethods(Type type);

        /// <summary>
        /// Gets the names that can be imported.
        /// </summary>
        IList<INamedTypeProxy> GetImportScope();
        /// <summary>
        /// Gets the type an import name stands for.
        /// </summary>
        IParsedType GetImportType(string name);
        /// <summary>
        /// Gets the names visible at the location, by name; with includeParent those of the enclosing
        /// namespaces too.
        /// </summary>
        IDictionary<string, ITypeProxy> GetScope(ISourceLocation location, bool includeParent = true);
        /// <summary>
        /// Gets the types derived from baseType (all types when it is null) that are loaded at the location,
        /// and those only referenced.
        /// </summary>
        void GetTypeBranch(IParsedType baseType, ISourceLocation location, out IDictionary<string, IParsedType> loadedTypes,
            out ICollection<IParsedType> referencedTypes);
        /// <summary>
        /// Gets true if no name of this namespace (and of its parents with checkParent) is the name.
        /// </summary>
        bool IsNameFree(string name, bool checkParent);
    }
}
