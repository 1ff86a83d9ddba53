/*
 * Tracks which names a Python document declares and imports, so the type of a name can be looked
 * up at a given source position. Declarations are stored per name in span tables of Declaration
 * proxies, which resolve lazily through their expressions against this namespace. Imports of CLR
 * assemblies and Python modules go into a type tree, and LoadedMap records the alias under which
 * each imported object is visible. Lookups try local declarations first, then imports, then
 * built-ins (root namespace only), and then walk up the Parent chain. Resolution is capped per
 * thread by DepthCount, which ResolveType and StartQuery reset at the start of each query.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Namespace;
using PythonDerivationContracts.Types;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace
{
    public class DocumentNamespace : IPythonDocumentNamespace, IDocumentNamespace, ITypedNamespace, INamespace, ICastScope, ICollectorNamespace
    {
        /// <summary>
        /// Picks the declaration of one name that applies at a location. A null location takes the
        /// first non-null entry; otherwise the entry at or before the location is used. With
        /// checkAssign false, the assignment-line check below is skipped.
        /// </summary>
        internal TypeDerivationContracts.Types.IParsedType FindType(ISourceLocation location, INonOverlappingSpanTable<ITypeProxy> table, bool checkAssign = true)
        {
            if(table == null)
            {
                return null;
            }

            ITypeProxy proxy;
            if(location == null)
            {
                proxy = table.FirstOrDefault(t => t != null);
            }
            else
            {
                table.TryGetPreviousValue(location, out proxy);
            }

            if((location == null || location.Line != 1) && checkAssign && proxy is DocumentNamespace.Declaration &&
                ((DocumentNamespace.Declaration)proxy).DeclarationExpression is PythonDerivationContracts.Expressions.IAssignmentStatement &&
                ((PythonDerivationContracts.Expressions.IAssignmentStatement)((DocumentNamespace.Declaration)proxy).DeclarationExpression)
                    .SourceSpan.Start.Line == location?.Line &&
                (((PythonDerivationContracts.Expressions.IAssignmentStatement)((DocumentNamespace.Declaration)proxy).DeclarationExpression).TextUpTo(location)
                    ?.Contains("=") ?? false))
            {
                // This location is the = part of an assignment statement so get the previous value.
                return FindType(new SourceLocation(location.Line - 1, int.MaxValue), table, false) ?? (proxy?.Resolve());

            }

            // Resolving may return null when the DepthCount budget for this thread is used up.
            return proxy?.Resolve();
        }

        /// <summary>
        /// Other scopes whose cached types are checked before this namespace's own in
        /// TryGetFromCache; they are added and removed through AddCastScope and RemoveCastScope.
        /// </summary>
        private readonly HashSet<ICastScope> _castScopes = new HashSet<ICastScope>();
        /// <summary>
        /// Assemblies referenced by this namespace only; CollectAssemblies merges them with those
        /// of every parent.
        /// </summary>
        private readonly HashSet<Assembly> _assemblies;
        /// <summary>
        /// Extension methods grouped by the namespace and name of the type they extend, filled by
        /// AddExtensionMethods.
        /// </summary>
        private readonly Dictionary<TypeNamespaceKey, HashSet<MethodInfo>> _extensionMethods;
        /// <summary>
        /// Types forced for an expression, keyed by its source text, not by the node, so every node
        /// with the same text matches.
        /// </summary>
        private readonly Dictionary<string, IParsedType> _hardCasts = new Dictionary<string, IParsedType>();
        private readonly HashSet<string> _globals;
        /// <summary>
        /// Per declared name, a span table holding one Declaration proxy per declaring statement,
        /// so the applicable one can be found by position.
        /// </summary>
        private readonly Dictionary<string, INonOverlappingSpanTable<ITypeProxy>> _scope;
        /// <summary>
        /// Holds names brought in by imports, keyed by their dotted path; a child with no value
        /// stands for a namespace.
        /// </summary>
        private readonly TypeTree _typeTree;
        /// <summary>
        /// Types keyed by expression node, consulted last by TryGetFromCache.
        /// </summary>
        private readonly Dictionary<INode, IParsedType> _typeCache = new Dictionary<INode, IParsedType>();

        public DocumentNamespace(ITypedNamespace parent, IDictionary<ITypeCastKey, ITypeCast> typeCasts)
        {
            Parent = parent;
            Name = string.Empty;
            TypeCasts = typeCasts ?? new Dictionary<ITypeCastKey, ITypeCast>();
            _scope = new Dictionary<string, INonOverlappingSpanTable<ITypeProxy>>();
            _assemblies = new HashSet<Assembly>();
            _extensionMethods = new Dictionary<TypeNamespaceKey, HashSet<MethodInfo>>();
            _typeTree = TypeTree.CreateRoot();
            _globals = new HashSet<string>();
            LoadedMap = new Dictionary<object, string>();
            // Every namespace starts with the core assemblies referenced, so base CLR types
            // resolve without an explicit clr.AddReference.
            AddClrReference(new[] { "mscorlib", "System" });
        }

        public ICollection<string> ClrNames { get; } = new HashSet<string>();

        public Dictionary<object, string> LoadedMap { get; }

        public string Name { get; set; }

        public IDictionary<ITypeCastKey, ITypeCast> TypeCasts { get; }

        private ITypedNamespace Parent { get; }

        public void AddCastScope(ICastScope scope)
        {
            this._castScopes.Add(scope);
        }

        /// <summary>
        /// Empty or null entries are skipped. Each failed load sets the result to false but the
        /// remaining references are still tried, so one bad name does not stop the others.
        /// </summary>
        public bool AddClrReference(IEnumerable<string> references)
        {
            bool ret = true;
            foreach(string reference in references)
            {
                if(!string.IsNullOrEmpty(reference))
                {
                    var asm = AssemblyManager.Instance.AddAssembly(reference);
                    if(asm != null)
                    {
                        _assemblies.Add(asm);
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }

        public bool AddClrReferenceFromFile(IEnumerable<string> references)
        {
            bool ret = true;
            foreach(string reference in references)
            {
                if(!string.IsNullOrEmpty(reference))
                {
                    Assembly asm = AssemblyManager.Instance.AddAssemblyFromFile(reference);
                    if(asm != null)
                    {
                        _assemblies.Add(asm);
                    }
                    else
                    {
                        // When loading by the given path fails, the search path is checked for a
                        // file of that name. The retry loads the file by its combined path.
                        bool found = false;
                        foreach(string path in this.GetSearchPath())
                        {
                            if (path != null && File.Exists(Path.Combine(path, reference)))
                            {
                                asm = AssemblyManager.Instance.AddAssemblyFromFile(Path.Combine(path, reference));
                                if (asm != null)
                                {
                                    _assemblies.Add(asm);
                                    found = true;
                                    break;
                                }
                            }
                        }

                        // A single reference not found anywhere makes the whole call return false,
                        // while successful loads are kept.
                        ret &= found;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Routes each declaration kind to its processing routine, which records it in this
        /// namespace's name table; any other kind throws ArgumentOutOfRangeException.
        /// </summary>
        public void AddDeclaration(IDeclaration declaration)
        {
            switch(declaration)
            {
            case PythonDerivationContracts.Expressions.IAssignmentStatement assign:
                ProcessAssignment(assign, _scope, this);
                break;
            case IForAssignmentStatement forAssign:
                ProcessForAssignment(forAssign, _scope, this);
                break;
            case IClassStatement @class:
                ProcessClass(@class, _scope, this);
                break;
            case IMethodStatement method:
                ProcessMethod(method, _scope, this);
                break;
            case IParameterExpression param:
                ProcessParameter(param, _scope, this);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(declaration));
            }
        }

        public bool AddExtensionMethods(IEnumerable<string> references)
        {
            bool ret = true;
            foreach(string reference in references)
            {
                if(!string.IsNullOrEmpty(reference))
                {
                    // A null result means the reference could not be read; it counts as a failure,
                    // and the loop goes on.
                    IEnumerable<MethodKeyValuePair> methods = AssemblyManager.Instance.GetExtensionMethods(reference);
                    if(methods == null)
                    {
                        ret = false;
                    }
                    else
                    {
                        foreach(var method in methods)
                        {
                            if(method?.Key != null)
                            {
                                // A key with a null method still gets an empty set, so its type is
                                // known even though it adds no methods.
                                if (!_extensionMethods.TryGetValue(method.Key, out HashSet<MethodInfo> set))
                                {
                                    _extensionMethods[method.Key] = set = new HashSet<MethodInfo>();
                                }

                                if(method.Value != null)
                                {
                                    set.Add(method.Value);
                                }
                            }
                        }
                    }
                }
            }

            return ret;
        }

        public virtual void AddGlobals(ICollection<string> names)
        {
            foreach(string global in names)
            {
                this._globals.Add(global);
            }
        }

        /// <summary>
        /// A later cast for the same expression text replaces the earlier one.
        /// </summary>
        public void AddHardCast(string expression, IParsedType type)
        {
            this._hardCasts[expression] = type;
        }

        /// <summary>
        /// The CLR route is tried first, so when an assembly path and a Python module share a name,
        /// the assembly wins.
        /// </summary>
        public bool AddImport(string rootName, string name, string asName)
        {
            if (TryAddAssembly(rootName, name, asName))
            {
                return true;
            }

            return TryAddModule(rootName, name, asName);
        }

        /// <summary>
        /// As with AddImport, a CLR type or namespace is tried before a Python module.
        /// </summary>
        public bool AddImportStar(string name, CancellationToken cancellationToken)
        {
            if (TryAddAssemblyImportStar(name))
            {
                return true;
            }

            return TryAddModuleImportStar(name, cancellationToken);
        }

        /// <summary>
        /// Starting from a null base type makes the first dotted segment go through ModuleManager
        /// rather than through an existing type.
        /// </summary>
        public bool ProcessImport(string name)
        {
            IParsedType baseType = null;
            return TryImport(name, ref baseType);
        }

        /// <summary>
        /// A lazy proxy for one declared name: it keeps the kind of declaration, the declaring
        /// statement and, for tuple targets, the element position, and works out the type only when
        /// asked.
        /// </summary>
        internal class Declaration : ITypeProxy
        {
            public Declaration(DeclarationType type, IDeclaration declarationExpression, IDocumentNamespace ns, int index = 0)
            {
                this.Type = type;
                this.DeclarationExpression = declarationExpression;
                this._namespace = ns;
                this.Index = index;
            }

            /// <summary>
            /// Assign covers plain assignments and parameters; Tuple is a tuple target of an
            /// assignment; List is the loop variable of a for statement; ListTuple is one of
            /// several unpacked loop variables.
            /// </summary>
            public enum DeclarationType
            {
                Class,
                Function,
                Assign,
                Tuple,
                List, 
                ListTuple
            }

            public DeclarationType Type { get; }

            public IDeclaration DeclarationExpression { get; }

            private readonly IDocumentNamespace _namespace;
            /// <summary>
            /// Position of this name within a tuple target, used by Tuple and ListTuple; zero for
            /// every other kind.
            /// </summary>
            private int Index { get; }

            private ScriptFoundation.Source.UsageFilter _filterType;

            public string CustomFilterName { get; set; }

            public ScriptFoundation.Source.UsageFilter FilterType
            {
                get => _filterType;
                set => this._filterType = value;
            }

            /// <summary>
            /// Classes count as instances and functions as functions; every other kind is reported
            /// as a value.
            /// </summary>
            public ProxyType ProxyType
            {
                get
                {
                    switch (this.Type)
                    {
                    case DeclarationType.Class:
                        return ProxyType.Instance;
                    case DeclarationType.Function:
                        return ProxyType.Function;
                    default:
                        return ProxyType.Value;
                    }
                }
            }

            public IParsedType Resolve()
            {
                // Each Resolve on this thread counts against the shared budget until the next
                // reset; once it reaches the limit, null is returned so that mutually dependent
                // declarations cannot recurse without end.
                if(DepthCount.Increment())
                {
                    return null;
                }
                switch(this.Type)
                {
                case DeclarationType.Class:
                case DeclarationType.Function:
                case DeclarationType.Assign:
                    return this.DeclarationExpression?.ResolveType(this._namespace);
                case DeclarationType.Tuple:
                    var tupleType = this.DeclarationExpression?.ResolveType(this._namespace);
                    return ProcessTupleType(tupleType, this.Index);
                case DeclarationType.List:
                    // A for loop variable takes the element type of the iterable, found through
                    // its IEnumerable implementation.
                    return TypeHelper.FindIEnumerableType(this.DeclarationExpression?.ResolveType(this._namespace));
                case DeclarationType.ListTuple:
                    // For `for k, v in pairs`, the element type of pairs is found first and then
                    // position 1 is taken for v.
                    var listType = TypeHelper.FindIEnumerableType(this.DeclarationExpression?.ResolveType(this._namespace));
                    return ProcessTupleType(listType, this.Index);
                default:
                    return null;

                }
            }

            /// <summary>
            /// Gets the type of one tuple element, either from a Python tuple's per-element type
            /// list or from a reflected CLR type's tuple element types; null when the index is past
            /// the known elements.
            /// </summary>
            private IParsedType ProcessTupleType(IParsedType tupleType,  int index)
            {
                if (tupleType == null)
                {
                    return null;
                }

                // Python tuples carry their element types in AuxiliaryTypeInfo; an index past its
                // end falls through to the CLR handling.
                if (tupleType is PythonInstanceType instanceType && 
                    (instanceType.InnerType?.Equals(ModuleManager.Instance.GetPythonTupleType()) ?? false) &&
                    instanceType.AuxiliaryTypeInfo.Count > index)
                {
                    return instanceType.AuxiliaryTypeInfo[index];
                }

                if (!(tupleType is IReflectedInstanceType))
                {
                    return null;
                }

                IList<System.Type> types = ((IReflectedInstanceType)tupleType).Type.GetTupleType();
                if (types != null && types.Count > index && types[index] != null)
                {
                    // For a generic instance, the element may be a type parameter, so it is first
                    // mapped to the concrete type bound to it before a plain reflected instance is
                    // built.
                    if (tupleType is ReflectedGenericInstanceType &&
                        ((ReflectedGenericInstanceType)tupleType).TryGetTypeFromMap(types[index], out IParsedType derivedType))
                    {
                        return derivedType.ToInstance();
                    }

                    return new ReflectedInstanceType(types[index]);
                }

                return null;
            }
        }

        /// <summary>
        /// A type without a name cannot be placed in the tree, so false is returned. A dotted name
        /// such as "a.b.C" becomes a nested path in the tree.
        /// </summary>
        public bool AddType(IParsedType type)
        {
            if (string.IsNullOrEmpty(type.Name))
            {
                return false;
            }

            this._typeTree.AddValue(type, TypeHelper.GetDottedName(type.Name));
            return true;
        }

        public void CacheType(INode expression, IParsedType type)
        {
            this._typeCache[expression] = type;
        }

        /// <summary>
        /// Walks from the given type up through its base types, adding each type and all its
        /// interfaces, so the list runs from the most derived type to the root.
        /// CollectExtensionMethods then keys the result by method name.
        /// </summary>
        public IDictionary<string, ExtensionMethodPair> GetExtensionMethods(Type type)
        {
            List<TypeKeyValuePair> typeInfos = new List<TypeKeyValuePair>();
            for (var t = type; t != null; t = t.BaseType)
            {
                typeInfos.Add(new TypeKeyValuePair(new TypeNamespaceKey(t.Namespace, t.Name), t));
                foreach (var face in t.GetInterfaces())
                {
                    typeInfos.Add(new TypeKeyValuePair(new TypeNamespaceKey(face.Namespace, face.Name), face));
                }
            }

            Dictionary<string, ExtensionMethodPair> methodMap = new Dictionary<string, ExtensionMethodPair>();
            ((ICollectorNamespace)this).CollectExtensionMethods(typeInfos.ToList(), methodMap);

            return methodMap;
        }

        /// <summary>
        /// Combines Python modules found on the search path with the members of every assembly
        /// referenced by this namespace or any parent.
        /// </summary>
        public IList<INamedTypeProxy> GetImportScope()
        {
            var list = new List<INamedTypeProxy>();
            list.AddRange(ModuleManager.Instance.GetImportScope(this.GetSearchPath()));
            HashSet<Assembly> assemblies = new HashSet<Assembly>();
            ((ICollectorNamespace)this).CollectAssemblies(assemblies);
            ReflectedAssemblyImport reflectedAssemblyIimport = new ReflectedAssemblyImport(AssemblyManager.Instance.Root, assemblies);
            list.AddRange(reflectedAssemblyIimport.GetMembers(this));
            return list;
        }

        /// <summary>
        /// Builds the whole import scope on each call and returns the first entry with a matching
        /// name, or null.
        /// </summary>
        public IParsedType GetImportType(string name)
        {
            var types = this.GetImportScope();
            var proxy = types?.FirstOrDefault(p => p != null && p.Name == name);

            return proxy?.Resolve();
        }

        public void GetLoadedTypeBranch(IParsedType baseType, ISourceLocation location,
            out IDictionary<string, IParsedType> loadedTypes)
        {
            loadedTypes = new Dictionary<string, IParsedType>();

            // Members of modules, functions and reflected namespaces are reached by name lookup,
            // so they yield an empty map here.
            if (baseType is IPythonModule || baseType is IPythonFunction || baseType is IReflectedNamespace )
            {
                return;
            }

            this.CollectLoadedTypes(baseType, location, loadedTypes);
        }

        /// <summary>
        /// Builds a name-to-proxy map visible at a location. The parent's scope is fetched without
        /// a location, so it holds each parent name's latest declaration, and local names are then
        /// written over it. Without a location, each local name takes the last entry of its table.
        /// </summary>
        public IDictionary<string, ITypeProxy> GetScope(ISourceLocation location, bool includeParent = true)
        {
            IDictionary<string, ITypeProxy> result = (includeParent ? this.Parent?.GetScope(null) : null) ?? new Dictionary<string, ITypeProxy>();
            foreach(KeyValuePair<string, INonOverlappingSpanTable<ITypeProxy>> pair in _scope)
            {
                if(pair.Key == null || pair.Value == null)
                {
                    continue;
                }

                ITypeProxy proxy;
                if(location != null)
                {
                    pair.Value.TryGetPreviousValue(location, out proxy);
                }
                else
                {
                    proxy = pair.Value.Last();
                }
                if(proxy != null)
                {
                    result[pair.Key] = proxy;
                }
            }

            // Imported names come last, so an import replaces a declared variable of the same full
            // name in the result.
            foreach(TypeTree tree in this._typeTree.GetTypedChildren())
            {
                IParsedType type = tree.Value;
                if (type == null)
                {
                    // A tree node without a value is a namespace path, wrapped so that its
                    // children can be browsed.
                    result[tree.FullName] = new TypeProxy(new ReflectedNamespace(tree));
                }
                else
                {
                    if (type is IImportProxy proxy)
                    {
                        // The proxy is given a bounded wait; if it does not resolve in time, the
                        // proxy itself is stored so the caller still sees the name.
                        if (proxy.TryResolve(IMPORT_RESOLVE_TIMEOUT, out IParsedType resolvedType) && resolvedType != null)
                        {
                            type = resolvedType;
                        }
                    }

                    result[tree.FullName] = new TypeProxy(type);
                }
            }

            return result;
        }

        public virtual ICollection<string> GetSearchPath()
        {
            // The root namespace, having no parent, returns an empty list; subclasses may
            // override.
            return this.Parent?.GetSearchPath() ?? new List<string>();
        }

        public IParsedType GetType(string name)
        {
            return GetType(name, null);
        }

        /// <summary>
        /// The parent is asked without the location, since positions in this document do not apply
        /// to it.
        /// </summary>
        public IParsedType GetType(string name, ISourceLocation location)
        {
            IParsedType type = FindType(name, location);
            return type ?? this.Parent?.GetType(name);
        }

        /// <summary>
        /// Fills two results: referencedTypes holds types from the referenced assemblies that no
        /// imported name makes visible yet, and loadedTypes holds names in scope whose types match
        /// the base type.
        /// </summary>
        public void GetTypeBranch(IParsedType baseType, ISourceLocation location, out IDictionary<string, IParsedType> loadedTypes,
            out ICollection<IParsedType> referencedTypes)
        {
            referencedTypes = new List<IParsedType>();
            loadedTypes = new Dictionary<string, IParsedType>();

            if (baseType is IPythonModule || baseType is IPythonFunction || baseType is IReflectedNamespace )
            {
                return;
            }

            if (baseType is ITypeWrapper wrapper)
            {
                baseType = wrapper.GetInnerMost();
            }

            // With no usable base type, every type of every referenced assembly is a candidate
            // instead of a single inheritance branch.
            if (baseType == null || baseType is NullType)
            {
                HashSet<Assembly> assemblies = new HashSet<Assembly>();
                ((ICollectorNamespace)this).CollectAssemblies(assemblies);
                foreach (IParsedType t in AssemblyManager.Instance.GetAllTypes(assemblies))
                {
                    if (t != null && !this.IsTypeLoaded(t, out string _))
                    {
                        referencedTypes.Add(t);
                    }
                }
            }
            else
            {
                foreach (IParsedType t in AssemblyManager.Instance.GetTypeBranch(baseType))
                {
                    if (!this.IsTypeLoaded(t, out string _))
                    {
                        referencedTypes.Add(t);
                    }
                }
            }

            CollectLoadedTypes(baseType, location, loadedTypes);
        }

        /// <summary>
        /// A name declared locally is never free. Otherwise the answer depends on the parents only
        /// when checkParent is set; the root with no parent reports it as free.
        /// </summary>
        public bool IsNameFree(string name, bool checkParent)
        {
            if (_scope.ContainsKey(name))
            {
                return false;
            }

            return !checkParent || (this.Parent?.IsNameFree(name, true) ?? true);
        }

        /// <summary>
        /// Reports whether a type is visible through an import and, if so, under which alias. A
        /// direct map hit wins; otherwise wrappers are peeled off until an imported object or
        /// member group is found, whose underlying objects are looked up.
        /// </summary>
        public bool IsTypeLoaded(IParsedType type, out string name)
        {
            name = null;
            if (type == null)
            {
                return false;
            }

            if (this.LoadedMap.TryGetValue(type, out name))
            {
                return true;
            }

            List<object> objects = null;
            bool unwrapping = true;
            // Instance types are stripped repeatedly, so an instance of an imported CLR class ends
            // at its IImportedType and then its ImportedObject is checked against LoadedMap.
            while (unwrapping)
            {
                name = null;
                objects = null;
                switch (type)
                {
                case IInstanceType instance:
                    type = instance.InstanceType;
                    break;
                case IMemberGroup group:
                    objects = group.GetGroupMembers()?.OfType<IImportedType>().Select(i => i.ImportedObject).ToList();
                    unwrapping = false;
                    break;
                case IImportedType import:
                    objects = new List<object> { import.ImportedObject };
                    unwrapping = false;
                    break;
                // Types defined in the document are visible by definition and are reported under
                // their own name.
                case IUserType user:
                    name = user.Name;
                    return true;
                default:
                    unwrapping = false;
                    break;
                }
            }

            if (objects == null)
            {
                return false;
            }

            foreach(object o in objects)
            {
                if (o != null && LoadedMap.TryGetValue(o, out name))
                {
                    return true;
                }
            }

            // The parent is handed the unwrapped type, not the original one.
            return this.Parent?.IsTypeLoaded(type, out name) ?? false;
        }

        public void RemoveCastScope(ICastScope scope)
        {
            this._castScopes.Remove(scope);
        }

        public IParsedType ResolveType(string name)
        {
            return ResolveType(name, (ISourceLocation) null);
        }

        /// <summary>
        /// Each top-level query starts with a fresh depth budget for this thread.
        /// </summary>
        public IParsedType ResolveType(string name, ISourceLocation location)
        {
            DepthCount.Reset();
            return GetType(name, location);
        }

        public IParsedType ResolveType(string name, int line, int offset)
        {
            return ResolveType(name, new SourceLocation(line, offset));
        }

        public void StartQuery()
        {
            DepthCount.Reset();
        }

        /// <summary>
        /// Any locally declared name counts as a value whatever the kind of its declaration.
        /// Built-ins are looked at only by the root namespace, since child namespaces reach them
        /// through their parents.
        /// </summary>
        public IdentifierType GetIdentifierType(string name)
        {
            if (_scope.TryGetValue(name, out INonOverlappingSpanTable<ITypeProxy> table))
            {
                return IdentifierType.Value;
            }

            TypeTree tree = _typeTree.GetTypedChildren().FirstOrDefault(c => c.Name == name);
            if (tree?.Value != null)
            {
                return TypeHelper.GetIdentifierType(tree.Value);
            }

            if (this.Parent == null && ModuleManager.Instance.TryGetBuiltIn(name, false, out IParsedType type))
            {
                return TypeHelper.GetIdentifierType(type);
            }

            return this.Parent?.GetIdentifierType(name) ?? IdentifierType.None;
        }

        /// <summary>
        /// A cast is taken only when the type it was recorded for equals the assigned form of the
        /// current type; a null current type is compared as NullType. A missing key or a different
        /// type yields false with a null cast.
        /// </summary>
        public bool TryGetCast(ITypeCastKey key, TypeDerivationContracts.Types.IParsedType assumedType, out ITypeCast typeCast)
        {
            typeCast = null;
            if (!TypeCasts.TryGetValue(key, out ITypeCast cast))
            {
                return false;
            }

            var type = cast.AssumedType;
            var assign = assumedType?.Assign() ?? new NullType();

            if (!type.Equals(assign))
            {
                return false;
            }

            typeCast = cast;
            return true;
        }

        /// <summary>
        /// Checks are made in a fixed order: registered cast scopes first, then hard casts matched
        /// by the expression's text, and last this namespace's cache keyed by node, so a cast
        /// always hides a cached type.
        /// </summary>
        public bool TryGetFromCache(TypeDerivationContracts.Expressions.INode expression, out TypeDerivationContracts.Types.IParsedType type)
        {
            foreach (var scope in this._castScopes)
            {
                if (scope != null && scope.TryGetFromCache(expression, out type))
                {
                    return true;
                }
            }

            if (this._hardCasts.TryGetValue(expression.Text, out type))
            {
                return true;
            }

            return this._typeCache.TryGetValue(expression, out type);
        }

        /// <summary>
        /// Merges the assemblies of this namespace and every ancestor into the given set;
        /// duplicates fall away because it is a set.
        /// </summary>
        void ICollectorNamespace.CollectAssemblies(HashSet<Assembly> assemblies)
        {
            assemblies.UnionWith(this._assemblies);

            if (this.Parent is ICollectorNamespace parentCollector)
            {
                parentCollector.CollectAssemblies(assemblies);
            }
        }

        void ICollectorNamespace.CollectClrNames(HashSet<string> names)
        {
            names.UnionWith(ClrNames);

            foreach(string name in ClrNames)
            {
                names.Add(name);
            }
        }

        /// <summary>
        /// The type list is read in reverse, from the root type down to the most derived one, so
        /// when two entries share a method name the most derived type's method is written last and
        /// kept. The parent runs after this namespace, so its entries replace local ones with the
        /// same name.
        /// </summary>
        void ICollectorNamespace.CollectExtensionMethods(ICollection<TypeKeyValuePair> typeInfos,
            Dictionary<string, ExtensionMethodPair> methods)
        {
            if(typeInfos != null)
            {
                foreach(var pair in typeInfos.Reverse())
                {
                    if (pair?.Key == null || !this._extensionMethods.TryGetValue(pair.Key, out HashSet<MethodInfo> set))
                    {
                        continue;
                    }

                    foreach (var method in set)
                    {
                        if (method == null || methods == null)
                        {
                            continue;
                        }
                        methods[method.Name] = new ExtensionMethodPair(pair.Value, method);
                    }
                }

                if (Parent is ICollectorNamespace col)
                {
                    col.CollectExtensionMethods(typeInfos, methods);
                }
            }
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by the caller affect this namespace.
        /// </summary>
        IDictionary<TypeNamespaceKey, HashSet<MethodInfo>> ICollectorNamespace.GetExtensionMethods()
        {
            return this._extensionMethods;
        }

        /// <summary>
        /// A plain assignment declares every name whose table accepts the span. Only if none
        /// does are the tuple targets recorded, each with its position, so it can take its own
        /// element type.
        /// </summary>
        internal static void ProcessAssignment(
            PythonDerivationContracts.Expressions.IAssignmentStatement assignment, 
            Dictionary<string, INonOverlappingSpanTable<ITypeProxy>> variables, IDocumentNamespace ns)
        {
            // Records whether any name accepted this statement, which decides if the tuple targets
            // are tried.
            bool added = false;
            foreach (string name in assignment.Names)
            {
                if (name == null)
                {
                    continue;
                }
                if (!variables.TryGetValue(name, out INonOverlappingSpanTable<ITypeProxy> table))
                {
                    variables[name] = table = new NonOverlappingSpanTable<ITypeProxy>();
                }

                if (table.TryAdd(assignment.SourceSpan, new DocumentNamespace.Declaration(Declaration.DeclarationType.Assign, assignment, ns)))
                {
                    added = true;
                }
            }

            if (added)
            {
                return;
            }

            // The index counts null entries as well, so each name keeps the position of its tuple
            // element; for `a, b = f()` the name b gets index 1.
            for(int i = 0; i < assignment.TupleNames.Count; i++)
            {
                string name = assignment.TupleNames[i];
                if (name == null)
                {
                    continue;
                }

                if (!variables.TryGetValue(name, out INonOverlappingSpanTable<ITypeProxy> table))
                {
                    variables[name] = table = new NonOverlappingSpanTable<ITypeProxy>();
                }

                table.TryAdd(assignment.SourceSpan, new Declaration(Declaration.DeclarationType.Tuple, assignment, ns, i));
            }
        }

        /// <summary>
        /// Each class name gets its own table; a second class with the same name adds another
        /// entry, subject to TryAdd accepting its span.
        /// </summary>
        internal static void ProcessClass(IClassStatement @class, Dictionary<string, INonOverlappingSpanTable<ITypeProxy>> classList, IDocumentNamespace ns)
        {
            if(!classList.TryGetValue(@class.Name, out INonOverlappingSpanTable<ITypeProxy> methodList))
            {
                classList[@class.Name] = methodList = new NonOverlappingSpanTable<ITypeProxy>();
            }

            methodList.TryAdd(@class.SourceSpan, new Declaration(Declaration.DeclarationType.Class, @class, ns));
        }

        /// <summary>
        /// A single loop variable is stored as a List declaration, resolving to the element type of
        /// the iterable. Otherwise each unpacked name is stored with its position, and null names
        /// are skipped without shifting the others.
        /// </summary>
        internal static void ProcessForAssignment(IForAssignmentStatement assignment, Dictionary<string, INonOverlappingSpanTable<ITypeProxy>> variables, IDocumentNamespace ns)
        {
            if (!string.IsNullOrEmpty(assignment.Name))
            {
                if (!variables.TryGetValue(assignment.Name, out INonOverlappingSpanTable<ITypeProxy> table))
                {
                    variables[assignment.Name] = table = new NonOverlappingSpanTable<ITypeProxy>();
                }

                table.TryAdd(assignment.SourceSpan, new Declaration(Declaration.DeclarationType.List, assignment, ns));
            }
            else
            {
                for (int i = 0; i < assignment.TupleNames.Count; i++)
                {
                    string name = assignment.TupleNames[i];
                    if (name == null)
                    {
                        continue;
                    }

                    if (!variables.TryGetValue(name, out INonOverlappingSpanTable<ITypeProxy> table))
                    {
                        variables[name] = table = new NonOverlappingSpanTable<ITypeProxy>();
                    }

                    table.TryAdd(assignment.SourceSpan, new Declaration(Declaration.DeclarationType.ListTuple, assignment, ns, i));
                }
            }
        }

        /// <summary>
        /// Functions are recorded the same way as classes, but with the Function kind, so their
        /// proxy reports ProxyType.Function.
        /// </summary>
        internal static void ProcessMethod(IMethodStatement method, Dictionary<string, INonOverlappingSpanTable<ITypeProxy>> methodList, IDocumentNamespace ns)
        {
            if(!methodList.TryGetValue(method.Name, out INonOverlappingSpanTable<ITypeProxy> table))
            {
                methodList[method.Name] = table = new NonOverlappingSpanTable<ITypeProxy>();
            }

            table.TryAdd(method.SourceSpan, new Declaration(Declaration.DeclarationType.Function, method, ns));
        }

        /// <summary>
        /// Parameters with no name are ignored; the rest resolve through the parameter expression
        /// like a plain assignment.
        /// </summary>
        internal static void ProcessParameter(
            IParameterExpression parameter,
            Dictionary<string, INonOverlappingSpanTable<ITypeProxy>> variables, IDocumentNamespace ns)
        {
            string name = parameter.Name;
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            if (!variables.TryGetValue(name, out INonOverlappingSpanTable<ITypeProxy> table))
            {
                variables[name] = table = new NonOverlappingSpanTable<ITypeProxy>();
            }

            table.TryAdd(parameter.SourceSpan, new DocumentNamespace.Declaration(Declaration.DeclarationType.Assign, parameter, ns));
        }

        /// <summary>
        /// Adds each name in scope at the location whose type fits the base type; a null base type
        /// accepts all. Module names contribute their Python types under "module.Member" keys.
        /// </summary>
        private void CollectLoadedTypes(IParsedType baseType, ISourceLocation location, IDictionary<string, IParsedType> loadedTypes)
        {
            if (baseType is ITypeWrapper typeWrapper)
            {
                baseType = typeWrapper.GetInnerMost();
            }

            // An open generic parameter gives no usable constraint, so it is treated as no base
            // type and every candidate is accepted.
            if(baseType is ReflectedGenericMemberInfo genInst && genInst.Equals(genInst.Assign()))
            {
                if(genInst.MemberInfo is Type mi && mi.IsGenericParameter)
                {
                    baseType = null;
                }
            }

            foreach(KeyValuePair<string, ITypeProxy> pair in this.GetScope(location))
            {
                if(pair.Key == null)
                {
                    continue;
                }

                ITypeProxy inst = pair.Value;

                if(inst != null && inst.ProxyType == ProxyType.Module)
                {
                    if(!(inst.Resolve() is IPythonModule module))
                    {
                        continue;
                    }

                    foreach(IParsedType type in module.Members)
                    {
                        if (!(type is IPythonType pythonType))
                        {
                            continue;
                        }

                        if(baseType == null || baseType.IsAssignableFrom(pythonType))
                        {
                            loadedTypes[pair.Key + "." + type.Name] = pythonType;
                        }
                    }
                }

                if(inst != null && (inst.ProxyType == ProxyType.Instance || inst.ProxyType == ProxyType.TypeReference))
                {
                    // The budget is reset per entry so that a costly earlier entry cannot use up
                    // the limit for later ones.
                    DepthCount.Reset();
                    IParsedType type = inst.Resolve();

                    if(type != null && (baseType == null || baseType.IsAssignableFrom(type)))
                    {
                        loadedTypes[pair.Key] = type;
                    }
                }
            }
        }

        /// <summary>
        /// A name that was declared is looked up by position. Otherwise the first top-level import
        /// with that name is used, with import proxies resolved if possible, and only the root
        /// namespace falls back to built-ins.
        /// </summary>
        private IParsedType FindType(string name, ISourceLocation location)
        {
            if (!_scope.TryGetValue(name, out INonOverlappingSpanTable<ITypeProxy> table))
            {
                TypeTree tree = this._typeTree.GetTypedChildren().FirstOrDefault(c => c.Name == name);
                if (tree != null)
                {
                    if (tree.Value is IImportProxy proxy &&
                        proxy.TryResolve(null, out IParsedType resolvedType))
                    {
                        return resolvedType;
                    }

                    return tree.Value;
                }

                return this.Parent == null && ModuleManager.Instance.TryGetBuiltIn(name, false, out IParsedType type) ?
                    type : null;

            }

            return FindType(location, table);
        }

        /// <summary>
        /// Tries to bind a CLR namespace, type or static member as a name. The dotted path
        /// rootName.name is traversed as far as it goes; any segments left over are taken as nested
        /// types and finally as a member of the last type.
        /// </summary>
        private bool TryAddAssembly(string rootName, string name, string asName)
        {
            if (string.IsNullOrEmpty(asName))
            {
                asName = name;
            }

            // A plain `import clr` records its alias, so calls made through that alias can be
            // recognized.
            if (string.IsNullOrEmpty(rootName) && name == "clr")
            {
                this.ClrNames.Add(asName);
            }

            if (!string.IsNullOrEmpty(rootName))
            {
                rootName += ".";
            }

            HashSet<Assembly> assemblies = new HashSet<Assembly>();
            ((ICollectorNamespace)this).CollectAssemblies(assemblies);

            IParsedType ret = AssemblyManager.Instance.Root.DoTraverse(TypeHelper.GetDottedName(rootName + name), out string[] remainder, assemblies);

            // When the whole path matched, the result is bound under the alias and its imported
            // object or member infos are mapped to the alias in LoadedMap.
            if (remainder == null || remainder.Length == 0)
            {
                if (ret == null)
                {
                    return false;
                }

                _typeTree.AddValue(ret, TypeHelper.GetDottedName(asName));
                if (ret is IImportedType import && import.ImportedObject != null)
                {
                    LoadedMap[import.ImportedObject] = asName;
                }

                if (ret is IReflectedMemberGroup grp)
                {
                    foreach (MemberInfo mi in grp.MemberInfos)
                    {
                        if (mi != null)
                        {
                            LoadedMap[mi] = asName;
                        }
                    }
                }
                return true;
            }

            // Leftover segments can only be resolved inside a type, so a namespace or member match
            // with a remainder fails.
            if (!(ret is IReflectedMemberInfo typeInfo) || !(typeInfo.MemberInfo is Type type))
            {
                return false;
            }

            // All leftover segments except the last are nested types; for `from System.Math import
            // Abs`, Math is matched, the remainder is just "Abs", no nested step runs and Abs is
            // found as a member.
            foreach (string typeName in remainder.Take(remainder.Length - 1))
            {
                if (type == null)
                {
                    return false;
                }

                type = type.GetNestedType(typeName);
            }

            if(type == null)
            {
                return false;
            }

            var members = type.GetMember(name);
            // At least one of the members with that name must be static, since no instance is
            // available for an import.
            if(members.Length == 0 || !members.Any(m => TypeHelper.GetIsStatic(m)))
            {
                return false;
            }

            var reflectedRet = ReflectedMemberInfo.Create(members);
            if(reflectedRet != null)
            {
                _typeTree.AddValue(reflectedRet, TypeHelper.GetDottedName(asName));
            }
            // The containing type, not the member, is what gets mapped to the alias here.
            LoadedMap[type] = asName;
            return true;
        }

        /// <summary>
        /// For `from X import *` on CLR names: a type makes all its public members visible under
        /// their own names, and a namespace makes its children visible. Leftover segments are
        /// walked as nested types, which only works when the match was a type.
        /// </summary>
        private bool TryAddAssemblyImportStar(string name)
        {
            IParsedType reflectedType = AssemblyManager.Instance.ResolveName(name, out string[] remainder);
            Type type = null;
            IReflectedNamespace ns = null;
            switch(reflectedType)
            {
            case IReflectedMemberInfo mi when mi.MemberInfo is Type:
                type = (Type)mi.MemberInfo;
                break;
            case IReflectedNamespace refNs:
                ns = refNs;
                break;
            default:
                return false;
            }

            if (remainder == null || remainder.Length == 0)
            {
                if (type != null)
                {
                    foreach (MemberInfo mi in type.GetMembers())
                    {
                        _typeTree.AddValue(new ReflectedMemberInfo(mi, null, true), mi.Name);
                        LoadedMap[mi] = mi.Name;
                    }
                }
                else
                {
                    foreach (IParsedType child in ns.GetChildren())
                    {
                        _typeTree.AddValue(child, child.Name);
                        // An imported child is keyed by the object it wraps so IsTypeLoaded can
                        // find it; other children are keyed by themselves.
                        if (child is IImportedType import &&
                            import.ImportedObject != null)
                        {
                            LoadedMap[import.ImportedObject] = child.Name;
                        }
                        else
                        {
                            LoadedMap[child] = child.Name;
                        }
                    }
                }

                return true;
            }

            foreach (string typeName in remainder)
            {
                if (type == null)
                {
                    return false;
                }

                type = type.GetNestedType(typeName);
            }

            if (type == null)
            {
                return false;
            }

            foreach (MemberInfo mi in type.GetMembers())
            {
                _typeTree.AddValue(new ReflectedMemberInfo(mi, null, true), mi.Name);
                LoadedMap[mi] = mi.Name;
            }

            return true;
        }

        /// <summary>
        /// A dotted root is imported first and name is then resolved inside it through the shared
        /// ref result; either step failing makes the whole import fail. A null result counts as
        /// success but binds nothing.
        /// </summary>
        private bool TryAddModule(string rootName, string name, string asName)
        {
            IParsedType ret = null;
            if (!string.IsNullOrEmpty(rootName) && !TryImport(rootName, ref ret))
            {
                return false;
            }

            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            if (!this.TryImport(name, ref ret))
            {
                return false;
            }

            if (ret == null)
            {
                return true;
            }

            if (string.IsNullOrEmpty(asName))
            {
                asName = name;
            }

            _typeTree.AddValue(ret, TypeHelper.GetDottedName(asName));
            if (ret is IImportedType import && import.ImportedObject != null)
            {
                LoadedMap[import.ImportedObject] = asName;
            }

            return true;
        }

        /// <summary>
        /// Resolves a module with `import *` semantics, copying each member into the type tree
        /// under its own name. Cancellation is checked before, during and after the wait, so a long
        /// import can be abandoned.
        /// </summary>
        private bool TryAddModuleImportStar(string name, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            IImportProxy proxy = ModuleManager.Instance.ImportObjectProxy(name, GetSearchPath());
            if (proxy == null)
            {
                return false;
            }

            token.ThrowIfCancellationRequested();

            IParsedType instance;
            // Polls with a short wait until the proxy resolves; the only way out other than
            // success is cancellation, which throws.
            while (!proxy.TryResolve(10, out instance)) {
                token.ThrowIfCancellationRequested();
            }

            if (instance != null)
            {
                // A switch takes the first matching case, so the imported module and imported type
                // cases are tested before the broader module and type cases.
                switch(instance)
                {
                case PythonImportedModule module:
                    token.ThrowIfCancellationRequested();
                    foreach (IParsedType member in module.GetMembers(token))
                    {
                        if (member != null)
                        {
                            this._typeTree.AddValue(member, member.Name);
                            LoadedMap[member] = member.Name;
                        }
                    }
                    break;
                case PythonImportedType importedType:
                    foreach (IParsedType member in importedType.GetMembers(true))
                    {
                        if (member != null)
                        {
                            this._typeTree.AddValue(member, member.Name);
                            LoadedMap[member] = member.Name;
                        }
                    }
                    break;
                case IPythonModule module:
                    foreach (IParsedType member in module.Members)
                    {
                        if (member != null)
                        {
                            this._typeTree.AddValue(member, member.Name);
                            LoadedMap[member] = member.Name;
                        }
                    }
                    break;
                case PythonType type:
                    foreach (IParsedType member in type.GetMembers(true))
                    {
                        if (member != null)
                        {
                            this._typeTree.AddValue(member, member.Name);
                            LoadedMap[member] = member.Name;
                        }
                    }
                    break;
                default:
                    return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Walks a dotted name one segment at a time. Without a starting type the first segment
        /// comes from ModuleManager and each later one from ResolveName on the previous result, so
        /// "os.path" imports os and then looks up path in it. Each import proxy found on the way is
        /// told to import.
        /// </summary>
        private bool TryImport(string name, ref IParsedType baseType)
        {
            foreach (string typeName in TypeHelper.GetDottedName(name))
            {
                if (baseType != null)
                {
                    baseType = baseType.ResolveName(this, typeName);
                    if (baseType == null)
                    {
                        return false;
                    }

                    if (baseType is IImportProxy proxy)
                    {
                        proxy.Import();
                    }
                }
                else
                {
                    baseType = ModuleManager.Instance.ImportObjectProxy(typeName, GetSearchPath());
                    if (baseType == null)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// The wait passed to import proxies when GetScope resolves imported names.
        /// </summary>
        private const int IMPORT_RESOLVE_TIMEOUT = 30;

        /// <summary>
        /// Keeps a resolution counter per thread, so concurrent queries on different threads do not
        /// share a budget. Increment never lowers the count; only Reset does.
        /// </summary>
        private static class DepthCount
        {
            public static bool Increment()
            {
                Thread t = Thread.CurrentThread;
                DepthMap.TryGetValue(t, out int val);
                ++val;
                DepthMap[t] = val;
                // The counter starts at zero, so the first 99 calls after a reset report false and
                // the 100th and later report true.
                return val >= MaxDepth;
            }

            public static void Reset()
            {
                Thread t = Thread.CurrentThread;
                DepthMap[t] = 0;
            }

            /// <summary>
            /// Keyed by Thread object; an entry remains after its thread has ended.
            /// </summary>
            private static readonly ConcurrentDictionary<Thread, int> DepthMap = new ConcurrentDictionary<Thread, int>();

            private static readonly int MaxDepth = 100;
        }
    }
}
