/*
 * Adapts an editor-based Python resolver and a separately created inner module manager to one
 * IModuleManager. The constructor starts two background tasks: one builds the syntax editor and
 * fills the built-in type table from the editor's global scope, and the other creates the inner
 * manager. Methods that use the editor or the built-in table block on the first task through
 * WaitForInitialization. Methods that forward to the inner manager block on the second task when
 * they read InnerModuleManager. Search-path collections are turned into PathContextKey values so
 * the editor can keep one context per set of paths.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using IronPythonActiproModuleManager.Types;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Namespace;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonActiproModuleManager
{
    public class ActiProModuleManager : IModuleManager
    {
        /// <summary>
        /// Runs editor creation and InitializeBuiltIns; _editor and _builtIns are read only after
        /// waiting on this task, so readers see them fully assigned.
        /// </summary>
        private readonly Task _initializeTask;
        private readonly Task<IModuleManager> _innerInitializeTask;

        /// <summary>
        /// Reading Result blocks until the inner manager has been created; if that task faulted,
        /// the read throws an AggregateException rather than yielding null.
        /// </summary>
        private IModuleManager InnerModuleManager => _innerInitializeTask.Result;

        private IDictionary<string, IParsedType> _builtIns;

        private ModuleManagerSyntaxEditor _editor;

        public ActiProModuleManager(string pythonLibPath)
        {
            _initializeTask = Task.Run(() =>
            {
                _editor = new ModuleManagerSyntaxEditor();
                // This empty table is replaced on the next line by InitializeBuiltIns with the
                // editor's global scope.
                _builtIns = new Dictionary<string, IParsedType>();
                InitializeBuiltIns();
            });
            _innerInitializeTask = Task.Run(() => ModuleManager.CreateInnerModuleManager(pythonLibPath));
        }

        /// <summary>
        /// Strips the prefixed triple-quote forms before plain ones, so r"""text""" becomes text,
        /// whereas removing plain """ first would leave the r behind; a null input returns null.
        /// </summary>
        public static string FixDocString(string docString)
        {
            return docString?.Replace(@"r""""""", string.Empty).Replace(@"R""""""", string.Empty)
                .Replace(@"""""""", string.Empty);
        }

        public void AddSearchPath(ICollection<string> searchPath)
        {
            WaitForInitialization();
            _editor?.Activate(searchPath);
        }

        public void FinishLoad()
        {
        }

        /// <summary>
        /// Waits for initialization, so the returned table is the one built by the background task.
        /// </summary>
        public IDictionary<string, IParsedType> GetAllBuiltIns()
        {
            WaitForInitialization();
            return _builtIns;
        }

        /// <summary>
        /// The out values are set to null first because they must be assigned even when the
        /// conditional call is skipped; when the inner manager is called, it overwrites them.
        /// </summary>
        public List<Tuple<string, object>> GetArgSpec(object function, out string varArgs, out string kywdArgs)
        {
            varArgs = null;
            kywdArgs = null;
            return InnerModuleManager?.GetArgSpec(function, out varArgs, out kywdArgs);
        }

        public string GetDocumentation(object obj)
        {
            return InnerModuleManager?.GetDocumentation(obj) ?? string.Empty;
        }

        /// <summary>
        /// Activates the context for this search path before resolving, so the completions after an
        /// import keyword come from that path set; a null result becomes an empty list.
        /// </summary>
        public ICollection<INamedTypeProxy> GetImportScope(ICollection<string> searchPath)
        {
            WaitForInitialization();
            _editor?.Activate(searchPath);
            var result = _editor?.GetImportScope();
            return result ?? new List<INamedTypeProxy>();
        }

        public Dictionary<string, IParsedType> GetMembers(object obj, CancellationToken? token = null)
        {
            return InnerModuleManager?.GetMembers(obj, token) ?? new Dictionary<string, IParsedType>();
        }

        /// <summary>
        /// Looks up the built-in named dict and returns null when the table lacks it; the list,
        /// set, str and tuple getters below work the same way.
        /// </summary>
        public IParsedType GetPythonDictType()
        {
            WaitForInitialization();
            IParsedType result = null;
            _builtIns?.TryGetValue("dict", out result);
            return result;
        }

        public IParsedType GetPythonListType()
        {
            WaitForInitialization();
            IParsedType result = null;
            _builtIns?.TryGetValue("list", out result);
            return result;
        }

        public IParsedType GetPythonSetType()
        {
            WaitForInitialization();
            IParsedType result = null;
            _builtIns?.TryGetValue("set", out result);
            return result;
        }

        public IParsedType GetPythonStringType()
        {
            WaitForInitialization();
            IParsedType result = null;
            _builtIns?.TryGetValue("str", out result);
            return result;
        }

        public IParsedType GetPythonTupleType()
        {
            WaitForInitialization();
            IParsedType result = null;
            _builtIns?.TryGetValue("tuple", out result);
            return result;
        }

        public IList<INamedTypeProxy> GetStaticFunctionMembers()
        {
            // Always a new empty list; the inner manager is not consulted.
            return new List<INamedTypeProxy>();
        }

        public object ImportObject(string name)
        {
            return InnerModuleManager?.ImportObject(name);
        }

        /// <summary>
        /// The order matters: Activate picks the context, Import appends the import statement to
        /// that context's document, and GetCreateImport then returns the cached or new proxy for
        /// that context.
        /// </summary>
        public IImportProxy ImportObjectProxy(string name, ICollection<string> searchPath)
        {
            WaitForInitialization();
            _editor?.Activate(searchPath);
            _editor?.Import(name);
            var result = _editor?.GetCreateImport(name);
            return result;
        }

        public bool IsFunction(object function)
        {
            return InnerModuleManager?.IsFunction(function) ?? false;
        }

        public bool IsGeneratorFunction(object function)
        {
            return InnerModuleManager?.IsGeneratorFunction(function) ?? false;
        }

        /// <summary>
        /// Returns false when the name is absent; when it is found and isInstance is set, the
        /// stored type is converted with ToInstance, and a stored null still yields true with a
        /// null type.
        /// </summary>
        public bool TryGetBuiltIn(string name, bool isInstance, out IParsedType type)
        {
            WaitForInitialization();
            type = null;
            if (!(_builtIns?.TryGetValue(name, out type) ?? false)) return false;

            if (isInstance) type = type?.ToInstance();
            return true;
        }

        /// <summary>
        /// Built-ins take precedence, and only otherwise is the name looked up as a system type,
        /// wrapped as ReflectedInstanceType or ReflectedMemberInfo according to isInstance.
        /// </summary>
        public bool TryGetType(string name, bool isInstance, out IParsedType type)
        {
            if (TryGetBuiltIn(name, isInstance, out type)) return true;

            type = null;
            var systemType = TypeHelper.GetSystemType(name);
            if (systemType == null) return false;

            if (isInstance)
                type = new ReflectedInstanceType(systemType);
            else
                type = new ReflectedMemberInfo(systemType);
            return true;
        }

        private void InitializeBuiltIns()
        {
            _builtIns = _editor?.GetScope();
        }

        private void WaitForInitialization()
        {
            // Wait rethrows a failure of the background task wrapped in an AggregateException.
            _initializeTask?.Wait();
        }

        /// <summary>
        /// Key for a search-path collection that ignores order and duplicates, so {a, b} and {b, a,
        /// a} are equal keys.
        /// </summary>
        internal class PathContextKey : IEquatable<PathContextKey>
        {
            private readonly HashSet<string> _searchPath;

            public PathContextKey(ICollection<string> searchPath)
            {
                // Copying into a HashSet keeps the key independent of later changes to the
                // caller's collection and collapses duplicates; a null collection makes the
                // HashSet constructor throw.
                _searchPath = new HashSet<string>(searchPath);
            }

            public static bool operator ==(PathContextKey left, PathContextKey right)
            {
                return object.Equals(left, right);
            }

            public static bool operator !=(PathContextKey left, PathContextKey right)
            {
                return !object.Equals(left, right);
            }

            public bool Equals(PathContextKey other)
            {
                if (other is null)
                    return false;
                if (ReferenceEquals(this, other))
                    return true;
                return _searchPath.SetEquals(other._searchPath);
            }

            public override bool Equals(object obj)
            {
                if (obj is null) return false;
                if (ReferenceEquals(this, obj)) return true;
                // Requires the exact runtime type, so an instance of a subclass never equals a
                // PathContextKey.
                if (obj.GetType() != GetType()) return false;
                return Equals((PathContextKey) obj);
            }

            public override int GetHashCode()
            {
                // Summing element hashes does not depend on order, so sets that SetEquals treats
                // as equal get equal hashes; in an unchecked context the sum wraps on overflow.
                var result = 0;
                foreach (var item in _searchPath)
                    result += item != null ? item.GetHashCode() : 0;
                return result;
            }
        }
    }
}
