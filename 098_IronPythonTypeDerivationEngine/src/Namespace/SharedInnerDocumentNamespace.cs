/*
 * Acts as an inner document namespace that shares nearly all its state with a parent. Names, CLR
 * references, imports, declarations, type casts and the type cache are all read and written on the
 * parent. Its only own state is a table that maps expression text to a hard-cast type, and
 * TryGetFromCache reads that table instead of the parent's cache. GetType and ResolveType register
 * this namespace as a cast scope on the parent just for the length of the call. Collector calls
 * are forwarded only when the parent also implements ICollectorNamespace.
 */
using IronPythonTypeDerivationEngine.HelperTypes;
using PythonDerivationContracts.Namespace;
using ScriptFoundation.Source;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace
{
    public class SharedInnerDocumentNamespace : IPythonDocumentNamespace, IDocumentNamespace, ITypedNamespace, INamespace, ICastScope, ICollectorNamespace
    {
        /// <summary>
        /// Keyed by the exact source text of an expression; a later AddHardCast with the same text
        /// replaces the earlier type.
        /// </summary>
        private readonly Dictionary<string, IParsedType> _hardCasts = new Dictionary<string, IParsedType>();

        /// <summary>
        /// The parent is stored as given, and nearly every member dereferences it, so it must not
        /// be null.
        /// </summary>
        public SharedInnerDocumentNamespace(IPythonDocumentNamespace parent)
        {
            Parent = parent;
        }

        public ICollection<string> ClrNames
        {
            get { return Parent.ClrNames; }
        }

        public Dictionary<object, string> LoadedMap
        {
            get { return Parent.LoadedMap; }
        }

        public string Name
        {
            get { return Parent.Name; }
            // Setting Name renames the parent, because the two share one name.
            set { Parent.Name = value; }
        }
        public IDictionary<ITypeCastKey, ITypeCast> TypeCasts
        {
            get { return Parent.TypeCasts; }
        }

        protected IPythonDocumentNamespace Parent { get; }

        public void AddCastScope(ICastScope scope)
        {
            Parent.AddCastScope(scope);
        }

        public bool AddClrReference(IEnumerable<string> references)
        {
            return Parent.AddClrReference(references);
        }

        public bool AddClrReferenceFromFile(IEnumerable<string> references)
        {
            return Parent.AddClrReferenceFromFile(references);
        }

        /// <summary>
        /// Virtual so a derived class can intercept declarations; the base version stores them on
        /// the parent.
        /// </summary>
        public virtual void AddDeclaration(IDeclaration declaration)
        {
            Parent.AddDeclaration(declaration);
        }

        public bool AddExtensionMethods(IEnumerable<string> references)
        {
            return Parent.AddExtensionMethods(references);
        }

        public void AddGlobals(ICollection<string> names)
        {
            Parent.AddGlobals(names);
        }

        public void AddHardCast(string expression, IParsedType type)
        {
            _hardCasts[expression] = type;
        }

        public bool AddImport(string rootName, string name, string asName)
        {
            return Parent.AddImport(rootName, name, asName);
        }

        public bool ProcessImport(string name)
        {
            return Parent.ProcessImport(name);
        }

        public bool AddImportStar(string name, CancellationToken cancellationToken)
        {
            return Parent.AddImportStar(name, cancellationToken);
        }

        public bool AddType(IParsedType type)
        {
            return Parent.AddType(type);
        }

        /// <summary>
        /// Writes into the parent's cache, which TryGetFromCache here never reads, so these entries
        /// are visible only through the parent.
        /// </summary>
        public void CacheType(INode expression, IParsedType type)
        {
            Parent.CacheType(expression, type);
        }

        /// <summary>
        /// When the parent is not a collector, the names set is left unchanged.
        /// </summary>
        public void CollectClrNames(HashSet<string> names)
        {
            if (Parent is ICollectorNamespace)
            {
                (Parent as ICollectorNamespace).CollectClrNames(names);
            }
        }

        public IDictionary<string, ExtensionMethodPair> GetExtensionMethods(Type type)
        {
            return Parent.GetExtensionMethods(type);
        }

        /// <summary>
        /// Returns a new empty dictionary when the parent is not a collector, so this member never
        /// returns null on that path.
        /// </summary>
        public IDictionary<TypeNamespaceKey, HashSet<MethodInfo>> GetExtensionMethods()
        {
            if (Parent is ICollectorNamespace)
            {
                return (Parent as ICollectorNamespace).GetExtensionMethods();
            }
            return new Dictionary<TypeNamespaceKey, HashSet<MethodInfo>>();
        }

        public IList<INamedTypeProxy> GetImportScope()
        {
            return Parent.GetImportScope();
        }

        public IParsedType GetImportType(string name)
        {
            return Parent.GetImportType(name);
        }

        public void GetLoadedTypeBranch(IParsedType baseType, ISourceLocation location,
            out IDictionary<string, IParsedType> loadedTypes)
        {
            Parent.GetLoadedTypeBranch(baseType, location, out loadedTypes);
        }

        public IDictionary<string, ITypeProxy> GetScope(ISourceLocation location, bool includeParent = true)
        {
            return Parent.GetScope(location, includeParent);
        }

        public ICollection<string> GetSearchPath()
        {
            return Parent.GetSearchPath();
        }

        public virtual IParsedType GetType(string name)
        {
            return GetType(name, null);
        }

        /// <summary>
        /// The try/finally removes this namespace from the parent's cast scopes even when the
        /// lookup throws, so a failed call does not leave it registered for later queries.
        /// </summary>
        public virtual IParsedType GetType(string name, ISourceLocation location)
        {
            Parent.AddCastScope(this);
            try
            {
                return Parent.GetType(name, location);
            }
            finally
            {
                Parent.RemoveCastScope(this);
            }
        }

        public void GetTypeBranch(IParsedType baseType, ISourceLocation location, out IDictionary<string, IParsedType> loadedTypes,
            out ICollection<IParsedType> referencedTypes)
        {
            Parent.GetTypeBranch(baseType, location, out loadedTypes, out referencedTypes);
        }

        public bool IsNameFree(string name, bool checkParent)
        {
            return Parent.IsNameFree(name, checkParent);
        }

        public bool IsTypeLoaded(IParsedType type, out string name)
        {
            return Parent.IsTypeLoaded(type, out name);
        }

        public void RemoveCastScope(ICastScope scope)
        {
            Parent.RemoveCastScope(scope);
        }

        public virtual IParsedType ResolveType(string name)
        {
            return ResolveType(name, null);
        }

        /// <summary>
        /// Brackets the call the same way as GetType; unlike the one-argument overload, this one is
        /// not virtual.
        /// </summary>
        public IParsedType ResolveType(string name, ISourceLocation location)
        {
            Parent.AddCastScope(this);
            try
            {
                return Parent.ResolveType(name, location);
            }
            finally
            {
                Parent.RemoveCastScope(this);
            }
        }

        /// <summary>
        /// Packs line and offset into a SourceLocation and forwards to the location overload.
        /// </summary>
        public IParsedType ResolveType(string name, int line, int offset)
        {
            return ResolveType(name, new SourceLocation(line, offset));
        }

        public void StartQuery()
        {
            Parent.StartQuery();
        }

        public ScriptFoundation.Services.IdentifierType GetIdentifierType(string name)
        {
            return Parent.GetIdentifierType(name);
        }

        /// <summary>
        /// Cast lookups go straight to the parent and ignore the hard-cast table.
        /// </summary>
        public bool TryGetCast(ITypeCastKey key, IParsedType assumedType, out ITypeCast typeCast)
        {
            return Parent.TryGetCast(key, assumedType, out typeCast);
        }

        /// <summary>
        /// Matches only hard casts, by the expression's Text; empty or unknown text returns false
        /// and sets type to null.
        /// </summary>
        public bool TryGetFromCache(INode expression, out IParsedType type)
        {
            string key = expression.Text;
            if (!string.IsNullOrEmpty(key) && _hardCasts.TryGetValue(key, out type))
                return true;

            type = null;
            return false;
        }

        /// <summary>
        /// The explicit interface members are reachable only through an ICollectorNamespace
        /// reference; each forwards to a collector parent and otherwise does nothing.
        /// </summary>
        void ICollectorNamespace.CollectAssemblies(HashSet<Assembly> assemblies)
        {
            if (Parent is ICollectorNamespace)
            {
                (Parent as ICollectorNamespace).CollectAssemblies(assemblies);
            }
        }

        void ICollectorNamespace.CollectExtensionMethods(ICollection<TypeKeyValuePair> typeInfos, Dictionary<string, ExtensionMethodPair> methods)
        {
            if (Parent is ICollectorNamespace)
            {
                (Parent as ICollectorNamespace).CollectExtensionMethods(typeInfos, methods);
            }
        }
    }
}
