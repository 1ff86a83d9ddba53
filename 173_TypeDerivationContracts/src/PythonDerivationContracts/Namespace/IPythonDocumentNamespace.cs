using System.Collections.Generic;
using System.Threading;
using ScriptFoundation.Source;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Namespace
{
    /// <summary>
    /// The namespace of a Python script document: what its imports, CLR references and
    /// declarations bring in, and the types derived for its expressions.
    /// </summary>
    public interface IPythonDocumentNamespace : IDocumentNamespace
    {
        /// <summary>
        /// Gets the CLR namespaces the document imported.
        /// </summary>
        ICollection<string> ClrNames { get; }

        /// <summary>
        /// Gets the names loaded objects are known by.
        /// </summary>
        Dictionary<object, string> LoadedMap { get; }

        void AddCastScope(ICastScope scope);
        void RemoveCastScope(ICastScope scope);

        /// <summary>
        /// Adds assembly references by name; false when one could not be loaded.
        /// </summary>
        bool AddClrReference(IEnumerable<string> references);

        /// <summary>
        /// Adds assembly references by file; false when one could not be loaded.
        /// </summary>
        bool AddClrReferenceFromFile(IEnumerable<string> references);

        /// <summary>
        /// Adds the extension methods of the referenced assemblies; false when one failed.
        /// </summary>
        bool AddExtensionMethods(IEnumerable<string> references);

        void AddGlobals(ICollection<string> names);
        bool AddImport(string rootName, string name, string asName);
        bool AddImportStar(string name, CancellationToken cancellationToken);
        bool AddType(IParsedType type);
        void GetLoadedTypeBranch(IParsedType baseType, ISourceLocation location, out IDictionary<string, IParsedType> loadedTypes);
        ICollection<string> GetSearchPath();
        IParsedType GetType(string name, ISourceLocation location);
        bool IsTypeLoaded(IParsedType type, out string name);
        bool ProcessImport(string name);
        IParsedType ResolveType(string name, ISourceLocation location);

        /// <summary>
        /// Starts a fresh resolution depth budget on this thread.
        /// </summary>
        void StartQuery();

        bool TryGetCast(ITypeCastKey key, IParsedType assumedType, out ITypeCast typeCast);
    }
}
