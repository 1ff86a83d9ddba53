/*
 * Tracks which names resolve to which types for an interpreter-backed namespace, merging in names,
 * proxies, extension methods and loaded objects copied from other document namespaces by
 * AddToScope. AddToScope takes the writer lock. The read methods take the reader lock with short
 * timeouts, and when a lock attempt times out they return an empty collection, false or null.
 * ResolveType looks a name up in a fixed order: types pinned by SetType, then proxies copied from
 * other namespaces, then interpreter variables, then built-ins. GetExtensionMethods builds a
 * type's base and interface chain and hands it to CollectExtensionMethods, which matches it
 * against the stored method table.
 */
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Types;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Exceptions;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace IronPythonTypeDerivationEngine.Namespace {
  public class InterpreterNamespace : ICollectorNamespace, IInterpreterNamespace, ITypedNamespace {
    private readonly HashSet<string> _clrNames;
    /// <summary>
    /// Proxies copied from other namespaces, keyed by name; they replace same-named interpreter
    /// entries in GetScope and are checked before interpreter variables in ResolveType.
    /// </summary>
    private readonly ConcurrentDictionary<string, ITypeProxy> _executedScopes;
    private readonly ConcurrentDictionary<TypeNamespaceKey, HashSet<MethodInfo>> _extensionMethods;
    private readonly IInterpreterBase _interpreter;
    /// <summary>
    /// Maps an imported object to every name under which merged namespaces loaded it; IsTypeLoaded
    /// reports the first name.
    /// </summary>
    private readonly Dictionary<object, IList<string>> _loadedTypes;
    /// <summary>
    /// The names IsTypeName reports as types; AddToScope adds names with concrete proxies and
    /// loaded-map names absent from the merged scope.
    /// </summary>
    private readonly HashSet<string> _loadedTypeNames;
    private readonly IInterpreterScope _scope;
    /// <summary>
    /// Types pinned by SetType; ResolveType returns these before consulting any other source.
    /// </summary>
    private readonly Dictionary<string, IParsedType> _hardCasts;
    /// <summary>
    /// Guards the plain collections; an acquire timeout raises ApplicationException, which every
    /// caller catches and turns into a default result.
    /// </summary>
    private readonly ReaderWriterLock _readerWriterLock;
    /// <summary>
    /// Both caches are reset by AddToScope so that the next query rereads the interpreter.
    /// </summary>
    private HashSet<Assembly> _cachedAssemblies;
    private ICollection<string> _cachedSearchPaths;

    public InterpreterNamespace(IInterpreterScope scope, IInterpreterBase interpreter) {
      _readerWriterLock = new ReaderWriterLock();
      _interpreter = interpreter;
      _scope = scope;
      _clrNames = new HashSet<string>();
      _executedScopes = new ConcurrentDictionary<string, ITypeProxy>();
      _extensionMethods = new ConcurrentDictionary<TypeNamespaceKey, HashSet<MethodInfo>>();
      _loadedTypes = new Dictionary<object, IList<string>>();
      _loadedTypeNames = new HashSet<string>();
      _hardCasts = new Dictionary<string, IParsedType>();
    }

    public ICollection<string> ClrNames {
      get {
        try {
          // A timeout within 100 ms yields an empty list; otherwise a copy is returned so callers
          // never hold the live set.
          _readerWriterLock.AcquireReaderLock(100);
          var names = new List<string>();
          names.AddRange(_clrNames);
          return names;
        } catch (ApplicationException) {
          return new List<string>();
        } finally {
          _readerWriterLock.ReleaseLock();
        }
      }
    }

    public void AddToScope(IDocumentNamespace other) {
      try {
        // Clearing the caches makes GetSearchPath and CollectAssemblies query the interpreter
        // again after the merge.
        _readerWriterLock.AcquireWriterLock(5000);
        _cachedAssemblies = null;
        _cachedSearchPaths = null;
        var scopes = other.GetScope(null, false);
        foreach (var keyValuePair in scopes.Where(keyValuePair => keyValuePair.Key != null)) {
          _executedScopes[keyValuePair.Key] = keyValuePair.Value;
          // Removing first and re-adding only for concrete proxies means a name whose new proxy is
          // not concrete stops counting as a type name.
          _loadedTypeNames.Remove(keyValuePair.Key);
          if (keyValuePair.Value?.ProxyType == ProxyType.Concrete) {
            _loadedTypeNames.Add(keyValuePair.Key);
          }
        }

        _clrNames.UnionWith(other.ClrNames);
        // Namespaces that are not collectors contribute only scopes and CLR names; their extension
        // methods and loaded map are skipped.
        if (!(other is ICollectorNamespace collectorNamespace)) {
          return;
        }
        foreach (var keyValuePair in collectorNamespace.GetExtensionMethods()) {
          if (keyValuePair.Value == null || keyValuePair.Key == null) {
            continue;
          }
          // Method sets are merged per key, so methods already stored for a key are kept alongside
          // the new ones.
          if (!_extensionMethods.TryGetValue(keyValuePair.Key, out var infos)) {
            _extensionMethods[keyValuePair.Key] = infos = new HashSet<MethodInfo>();
          }

          infos?.UnionWith(keyValuePair.Value);
        }

        foreach (var keyValuePair in (Dictionary<object, string>)other.LoadedMap) {
          if (keyValuePair.Key != null && keyValuePair.Value != null) {
            _loadedTypes.AddToDictionaryList(keyValuePair.Key, keyValuePair.Value);
            // Names present in the merged scope were already classified by proxy kind above, so
            // only names outside it are marked as types here.
            if (!scopes.ContainsKey(keyValuePair.Value)) {
              _loadedTypeNames.Add(keyValuePair.Value);
            }
          }
        }
      } catch (ApplicationException) {
      } finally {
        _readerWriterLock.ReleaseLock();
      }
    }

    public bool IsTypeName(string name) {
      try {
        _readerWriterLock.AcquireReaderLock(10);
        return _loadedTypeNames.Contains(name);
      } catch (ApplicationException) {
        return false;
      } finally {
        _readerWriterLock.ReleaseLock();
      }
    }

    public void SetType(string name, Type type) {
      if (name == null || type == null) {
        return;
      }
      try {
        _readerWriterLock.AcquireWriterLock(5000);
        _hardCasts[name] = new ReflectedInstanceType(type);
      } catch (ApplicationException) {
      } finally {
        _readerWriterLock.ReleaseLock();
      }
    }


    public void CollectClrNames(HashSet<string> names) {
      try {
        _readerWriterLock.AcquireReaderLock(10);
        names.UnionWith(ClrNames);
      } catch (ApplicationException) {
      } finally {
        _readerWriterLock.ReleaseLock();
      }
    }

    public IDictionary<string, ExtensionMethodPair> GetExtensionMethods(Type type) {
      try {
        _readerWriterLock.AcquireReaderLock(10);
        var list = new List<TypeKeyValuePair>();
        // Each level adds the type and then its interfaces before moving to the base, so for B
        // deriving from A the list runs B, B's interfaces, A, A's interfaces, then System.Object
        // and its interfaces.
        for (var t = type; t != null; t = t.BaseType) {
          list.Add(new TypeKeyValuePair(new TypeNamespaceKey(t.Namespace, t.Name), t));
          foreach (var interfaceType in t.GetInterfaces()) {
            list.Add(new TypeKeyValuePair(new TypeNamespaceKey(interfaceType.Namespace, interfaceType.Name), interfaceType));
          }
        }
        var infos = new Dictionary<string, ExtensionMethodPair>();
        ((ICollectorNamespace)this).CollectExtensionMethods(list.ToList(), infos);
        return infos;
      } catch (ApplicationException) {
        return new Dictionary<string, ExtensionMethodPair>();
      } finally {
        _readerWriterLock.ReleaseLock();
      }
    }

    public IDictionary<string, ITypeProxy> GetScope(ISourceLocation location, bool includeParent = true) {
      try {
        _readerWriterLock.AcquireReaderLock(10);
        IDictionary<string, ITypeProxy> scope;
        try {
          // Built-ins fill only names the interpreter scope lacks; if the scope lock fails within
          // 100 ms the result starts empty but merged proxies are still added.
          scope = _scope.GetParsedTypes(100);
          var builtIns = ModuleManager.Instance.GetAllBuiltIns();
          if (builtIns != null) {
            foreach (var keyValuePair in builtIns) {
              if (keyValuePair.Key != null && keyValuePair.Value != null) {
               if (!scope.ContainsKey(keyValuePair.Key)) {
                  scope[keyValuePair.Key] = new TypeProxy(keyValuePair.Value);
                }
              }
            }
          }
        } catch (LockFailedException) {
          scope = new Dictionary<string, ITypeProxy>();
        }

        // Merged proxies overwrite interpreter and built-in entries of the same name.
        foreach (var keyValuePair in _executedScopes) {
          if (keyValuePair.Key != null && keyValuePair.Value != null) {
            scope[keyValuePair.Key] = keyValuePair.Value;
          }
        }

        return scope;
      } catch (ApplicationException) {
        return new Dictionary<string, ITypeProxy>();
      } finally {
        _readerWriterLock.ReleaseLock();
      }
    }

    public ICollection<string> GetSearchPath() {
      // Filled on first call and kept until AddToScope clears it; this read does not take the
      // lock.
      return _cachedSearchPaths ?? (_cachedSearchPaths = _interpreter.GetSearchPath());
    }

    public bool IsNameFree(string name, bool checkParent) {
      // Only the interpreter scope is consulted: the name is free when no variable of that name is
      // found within the 10 ms timeout.
      return !_scope.TryGetVariable(name, out _, 10);
    }

    public bool IsTypeLoaded(IParsedType type, out string name) {
      name = null;
      if (type == null) {
        return false;
      }
      object obj;
      // Instance types and member groups are unwrapped until an imported or user type is reached;
      // a user type counts as loaded under its own name. Any other type, or a member group with no
      // members, ends with no object and a false result.
      while (true) {
        name = null;
        obj = null;
        switch (type) {
          case IInstanceType instanceType:
            type = instanceType.InstanceType;
            continue;
          case IMemberGroup memberGroup:
          {
            var groupMembers = memberGroup.GetGroupMembers();
            type = groupMembers?.FirstOrDefault();
            continue;
          }
          case IImportedType importedType:
            obj = importedType.ImportedObject;
            break;
          case IUserType userType:
            name = userType.Name;
            return true;
        }

        break;
      }

      if (obj == null) {
        return false;
      }
      // This read of _loadedTypes takes the reader lock.
      try {
        _readerWriterLock.AcquireReaderLock(10);
        _loadedTypes.TryGetValue(obj, out var strings);
        if (strings == null) {
          return false;
        }
        name = strings.FirstOrDefault();
        return true;
      } catch (ApplicationException) {
        return false;
      } finally {
        _readerWriterLock.ReleaseLock();
      }
    }

    public IParsedType ResolveType(string name) {
      try {
        // The 1 ms timeout keeps lookups from blocking behind a writer; a timeout gives null.
        _readerWriterLock.AcquireReaderLock(1);
        object obj;
        try {
          if (_hardCasts.TryGetValue(name, out var aType)) {
            return aType;
          }
          if (_executedScopes.TryGetValue(name, out var proxy)) {
            return proxy?.Resolve();
          }
          // A name that is not an interpreter variable falls back to built-ins, giving null when
          // it is not a built-in either.
          if (!_scope.TryGetVariable(name, out obj, 1)) {
            ModuleManager.Instance.TryGetBuiltIn(name, false, out var parsedType);
            return parsedType;
          }
        } catch (LockFailedException) {
          return null;
        }

        // Objects that resolve their own members get a dynamic reflected type; any other value is
        // wrapped under the requested name.
        if (obj is IDynamicTypeResolver dynamicTypeResolver) {
          return new ReflectedDynamicType(obj.GetType(), dynamicTypeResolver);
        }

        var wrapper = new TypeWrapper(obj, name);
        return wrapper.Resolve();
      } catch (ApplicationException) {
        return null;
      } finally {
        _readerWriterLock.ReleaseLock();
      }
    }

    public IParsedType ResolveType(string name, ISourceLocation location) {
      // Position does not affect the lookup; only the name is used.
      return ResolveType(name);
    }

    public IParsedType ResolveType(string name, int line, int offset) {
      return ResolveType(name);
    }

    /// <summary>
    /// No per-query preparation is needed, since each lookup reads the current state directly.
    /// </summary>
    public void StartQuery() {
    }

    public IdentifierType GetIdentifierType(string name) {
      var type = ResolveType(name);
      // Unresolvable names are classified as Default.
      return type == null ? IdentifierType.Default : TypeHelper.GetIdentifierType(type);
    }

    void ICollectorNamespace.CollectAssemblies(HashSet<Assembly> assemblies) {
      if (_cachedAssemblies != null) {
        assemblies.UnionWith(_cachedAssemblies);
      }

      // The interpreter's loaded assemblies are reread on every call and replace the cache.
      _cachedAssemblies = new HashSet<Assembly>(_interpreter.GetLoadedAssemblies());
      assemblies.UnionWith(_cachedAssemblies);
    }

    void ICollectorNamespace.CollectExtensionMethods(ICollection<TypeKeyValuePair> typeInfos,
      Dictionary<string, ExtensionMethodPair> methods) {
      try {
        _readerWriterLock.AcquireReaderLock(10);
        if (typeInfos == null) {
          return;
        }
        foreach (var typeInfo in typeInfos.Reverse()) {
          // Keys with no stored methods are skipped; a null methods dictionary means nothing is
          // written.
          if (typeInfo?.Key == null || !_extensionMethods.TryGetValue(typeInfo.Key, out var infos)) {
            continue;
          }
          foreach (var methodInfo in infos) {
            if (methodInfo != null && methods != null) {
              // Later entries overwrite earlier ones by method name. The list is walked from its
              // end, so with the list from GetExtensionMethods a method found on a more derived
              // type replaces a same-named base type or interface method.
              methods[methodInfo.Name] = new ExtensionMethodPair(typeInfo.Value, methodInfo);
            }
          }
        }
      } catch (ApplicationException) {
      } finally {
        _readerWriterLock.ReleaseLock();
      }
    }

    IDictionary<TypeNamespaceKey, HashSet<MethodInfo>> ICollectorNamespace.GetExtensionMethods() {
      try {
        _readerWriterLock.AcquireReaderLock(10);
        // A copy is returned, so callers that read it after the lock is released do not see
        // concurrent updates.
        return _extensionMethods.ToDictionary(p => p.Key, p => new HashSet<MethodInfo>(p.Value));
      } catch (ApplicationException) {
        return new Dictionary<TypeNamespaceKey, HashSet<MethodInfo>>();
      } finally {
        _readerWriterLock.ReleaseLock();
      }
    }

    IParsedType ITypedNamespace.GetType(string name) {
      // Typed lookups use the same resolution order as ResolveType.
      return ResolveType(name);
    }
  }
}
