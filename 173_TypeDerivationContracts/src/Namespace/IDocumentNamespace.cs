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
    public interface IDocumentNamespace : ITypedNamespace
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
        /// Gets the names the script gave to the CLR modules it imports.
        /// </summary>
        ICollection<string> ClrNames { get; }
        /// <summary>
        /// Gets the name each loaded object (module, type, member) is known by in the script.
        /// </summary>
        Dictionary<object, string> LoadedMap { get; }

        /// <summary>
        /// Gives the type the name has at the location.
        /// </summary>
        IParsedType GetType(string name, ISourceLocation location);
        /// <summary>
        /// Readies the namespace for the lookups of a new query.
        /// </summary>
        void StartQuery();
        /// <summary>
        /// Gets the cast the user gave for the key's expression, made for the assumed type; false if none.
        /// </summary>
        bool TryGetCast(ITypeCastKey key, IParsedType assumedType, out ITypeCast typeCast);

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
        /// Gets the types derived from baseType (all types when it is null) that are loaded at the location,
        /// and those only referenced.
        /// </summary>
        void GetTypeBranch(IParsedType baseType, ISourceLocation location, out IDictionary<string, IParsedType> loadedTypes,
            out ICollection<IParsedType> referencedTypes);
    }
}
