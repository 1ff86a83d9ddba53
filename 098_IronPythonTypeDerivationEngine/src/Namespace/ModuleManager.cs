/*
 * Builds and serves type information for Python code from an IronPython engine that is set up on a
 * background thread when a manager is constructed. The load creates the engine, records the
 * built-in list, tuple, dict, set and str types and the other builtins, and, given a library path,
 * imports inspect and keeps its helper functions. The query methods then call those helpers under
 * one shared lock and wrap each result in a parsed-type object. Search-path contexts are kept in a
 * static map shared by every manager, and a static instance, set explicitly, serves callers that
 * wait for its load to end.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using IronPython.Hosting;
using IronPython.Runtime;
using IronPython.Runtime.Types;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Types;
using Microsoft.Scripting.Hosting;
using PythonType = IronPython.Runtime.Types.PythonType;
using PythonDerivationContracts.Namespace;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace {
    public class ModuleManager : IModuleManager {
        /// <summary>
        /// One token source for the whole process; every search context created by AddSearchPath
        /// receives its token.
        /// </summary>
        private static readonly CancellationTokenSource CancellationTokenSource = new CancellationTokenSource();
        private static readonly object InstanceLock = new object();

        /// <summary>
        /// Static, so inner managers and the shared instance see the same search contexts.
        /// </summary>
        private static readonly ConcurrentDictionary<ModuleContextKey, ModuleSearchContext> SearchContexts =
            new ConcurrentDictionary<ModuleContextKey, ModuleSearchContext>();

        /// <summary>
        /// Accepts only dotted identifiers such as "os.path"; ImportObject relies on it because the
        /// name is pasted into Python source.
        /// </summary>
        private static readonly Regex ModuleNamePattern =
            new Regex(@"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)*$");
        private static IModuleManager _instance;

        /// <summary>
        /// Guards the engine and the inspect delegates; DoInitialize holds it for the whole load,
        /// so any locked method called meanwhile waits until loading is done.
        /// </summary>
        private readonly object _classLock = new object();
        private Thread _backgroundLoad;
        /// <summary>
        /// Filled by DoInitialize with each builtin that ProcessBuiltIn could convert, keyed by its
        /// builtin name.
        /// </summary>
        private readonly ConcurrentDictionary<string, IParsedType> _builtInTypes;
        private readonly List<INamedTypeProxy> _staticFunctionMembers;
        private ScriptEngine _engine;
        private dynamic _argSpecFunc;
        private dynamic _dirFunc;
        private dynamic _docFunc;
        private dynamic _isFunctionFunc;
        private dynamic _isGeneratorFunc;
        private dynamic _membersFunc;
        private PythonBuiltInType _pythonDictionary;
        private PythonBuiltInType _pythonList;
        private PythonBuiltInType _pythonSet;
        private PythonBuiltInType _pythonString;
        private PythonBuiltInType _pythonTuple;

        /// <summary>
        /// A null path gives a null directory, so the load skips the inspect import and the
        /// inspect-based queries return empty results.
        /// </summary>
        private ModuleManager(string path) {
            _builtInTypes = new ConcurrentDictionary<string, IParsedType>();
            _staticFunctionMembers = new List<INamedTypeProxy>();
            DirectoryInfo directory = null;
            if (path != null) {
                directory = new DirectoryInfo(path);
            }

            // Each manager, including an inner one, owns its background load thread.
            _backgroundLoad = new Thread(() => {
                DoInitialize(directory);
            });
            _backgroundLoad.Start();
        }

        /// <summary>
        /// Holds InstanceLock while waiting for the load, so concurrent callers also wait; with no
        /// instance set, each call returns a fresh EmptyModuleManager that is not stored.
        /// </summary>
        public static IModuleManager Instance {
            get {
                lock (InstanceLock) {
                    if (_instance == null) {
                        return new EmptyModuleManager();
                    }

                    // FinishLoad joins this manager's own _backgroundLoad thread.
                    _instance?.FinishLoad();

                    return _instance;
                }
            }
        }

        /// <summary>
        /// Returns null instead of blocking while the shared manager is still loading; an instance
        /// set through SetInstance that is not a ModuleManager goes straight to Instance.
        /// </summary>
        public static IModuleManager TryGetInstance() {
            if ((_instance as ModuleManager)?._backgroundLoad?.IsAlive ?? false) {
                return null;
            }

            return Instance;
        }

        /// <summary>
        /// Looks up a member by name on IronPython's PythonType through reflection; when there is
        /// none but a Get and Set method pair exists, it yields a member typed by the getter's
        /// return type, and otherwise null.
        /// </summary>
        public static IParsedType ResolveStaticNameOnFunction(string name) {
            Type pythonTypeType = typeof(PythonType);
            var memberInfo = pythonTypeType.GetMember(name).FirstOrDefault();
            if (memberInfo == null) {
                var getInfo = pythonTypeType.GetMethod("Get" + name);
                var setInfo = pythonTypeType.GetMethod("Set" + name);
                if (getInfo != null && setInfo != null) {
                    return new PythonMemberType(name, new ReflectedInstanceType(getInfo.ReturnType), null, true);
                }

                return null;
            }

            return new ReflectedMemberInfo(memberInfo);
        }

        public static void SetInstance(IModuleManager instance) {
            lock (InstanceLock) {
                _instance = instance;
            }
        }

        /// <summary>
        /// The new manager starts loading at once; the one it replaces is not joined.
        /// </summary>
        public static void SetStandardLibraryPath(string path) {
            lock (InstanceLock) {
                _instance = new ModuleManager(path);
            }
        }

        public static IModuleManager CreateInnerModuleManager(string path) {
            return new ModuleManager(path);
        }

        /// <summary>
        /// The update delegate returns the existing context, so the first context made for a given
        /// set of paths is the one kept.
        /// </summary>
        public void AddSearchPath(ICollection<string> searchPath) {
            var key = new ModuleContextKey(searchPath);
            SearchContexts.AddOrUpdate(key, k => new ModuleSearchContext(searchPath, CancellationTokenSource.Token),
                (k, o) => o);
        }

        public void FinishLoad() {
            _backgroundLoad?.Join();
        }

        public IDictionary<string, IParsedType> GetAllBuiltIns() {
            return _builtInTypes;
        }

        /// <summary>
        /// If getargspec throws, including when inspect never loaded, an empty list is returned and
        /// both out values stay null.
        /// </summary>
        public List<Tuple<string, object>> GetArgSpec(object function, out string varArgs, out string kywdArgs) {
            varArgs = null;
            kywdArgs = null;
            dynamic result;
            lock (_classLock) {
                try {
                    result = _argSpecFunc(function);
                } catch {
                    return new List<Tuple<string, object>>();
                }
            }

            if (result == null) {
                return new List<Tuple<string, object>>();
            }

            var args = new List<string>();
            var defaults = new List<object>();
            if (result.args != null) {
                foreach (var arg in result.args) {
                    // Empty or null argument names are dropped before pairing; None defaults are
                    // kept so the pairing stays aligned.
                    if (!string.IsNullOrEmpty(arg)) {
                        args.Add(arg);
                    }
                }
            }

            if (result.defaults != null) {
                foreach (var def in result.defaults) {
                    defaults.Add(def);
                }
            }

            // Defaults belong to the trailing arguments, so both lists are paired from the end:
            // args a,b,c with defaults 1,2 reverse to c,b,a and 2,1, pair as c=2, b=1, a=null, and
            // the final reverse gives a=null, b=1, c=2.
            var retList = new List<Tuple<string, object>>();
            args.Reverse();
            defaults.Reverse();
            for (var i = 0; i < args.Count; i++) {
                var info = args[i];
                var second = defaults.Count > i ? defaults[i] : null;
                retList.Add(new Tuple<string, object>(info, second));
            }

            retList.Reverse();
            varArgs = result.varargs;
            kywdArgs = result.keywords;
            return retList;
        }

        /// <summary>
        /// Only calls getdoc for the Python object kinds listed below; any other object, a null
        /// result or an exception gives an empty string.
        /// </summary>
        public string GetDocumentation(object obj) {
            lock (_classLock) {
                if (_docFunc == null) {
                    return string.Empty;
                }

                try {
                    if (obj is IPythonObject
                        || obj is Method
                        || obj is PythonType
                        || obj is IronPython.Runtime.PythonFunction
                        || obj is IronPython.Runtime.PythonModule
                        || obj is ScriptScope
                        || obj is PythonTypeDataSlot) {
                        return _docFunc(obj) ?? string.Empty;
                    }
                } catch {
                    return string.Empty;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// A search path never registered through AddSearchPath gets a new empty list.
        /// </summary>
        public ICollection<INamedTypeProxy> GetImportScope(ICollection<string> searchPath) {
            var key = new ModuleContextKey(searchPath);
            if (SearchContexts.TryGetValue(key, out var context)) {
                return context.GetImportScope();
            }

            ICollection<INamedTypeProxy> emptyCollection = new List<INamedTypeProxy>();
            return emptyCollection;
        }

        /// <summary>
        /// FindAllMembers takes the same lock again, which the reentrant Monitor lock allows; the
        /// conversion loop below runs outside it.
        /// </summary>
        public Dictionary<string, IParsedType> GetMembers(object obj, CancellationToken? token = null) {
            dynamic allMembersResult;
            lock (_classLock) {
                if (_membersFunc == null) {
                    return new Dictionary<string, IParsedType>();
                }

                allMembersResult = FindAllMembers(obj, token);
            }

            var returnValue = new Dictionary<string, IParsedType>();
            foreach (var member in allMembersResult) {
                token?.ThrowIfCancellationRequested();
                var key = member.Key as string;
                object value = member.Value;
                if (key == null || value == null) {
                    continue;
                }

                // Case order decides the wrapper: each Python type, method, function, module,
                // method descriptor and data slot gets its own wrapper, and anything else becomes
                // a member typed by its CLR type.
                switch (value) {
                    case PythonType pthonType:
                        returnValue[key] = new PythonImportedType(key, pthonType);
                        break;

                    case Method method:
                        returnValue[key] = new PythonImportedFunction(key, method);
                        break;

                    case IronPython.Runtime.PythonFunction function:
                        returnValue[key] = new PythonImportedFunction(key, function);
                        break;

                    // A builtin function that TypeHelper cannot convert is left out of the result.
                    case BuiltinFunction method:
                        var type = TypeHelper.GetParsedType(method, key);
                        if (type == null) {
                            continue;
                        }

                        returnValue[key] = (IParsedType) type;
                        break;

                    case IronPython.Runtime.PythonModule pythonModule:
                        returnValue[key] = new IronPythonTypeDerivationEngine.Types.PythonModule(key, pythonModule);
                        break;

                    // A descriptor is parsed from its docstring when it has one; otherwise, or if
                    // parsing throws, a bare function with no parameters is stored, and if that
                    // also throws the key is left out.
                    case BuiltinMethodDescriptor descriptor:
                        if (string.IsNullOrEmpty(descriptor.__name__)) {
                            continue;
                        }

                        try {
                            if (!string.IsNullOrEmpty(descriptor.__doc__)) {
                                returnValue[key] =
                                    IronPythonTypeDerivationEngine.Types.PythonFunction.CreateFromDoc(
                                        descriptor.__name__, descriptor.__doc__);
                                continue;
                            }
                        } catch {
                            // ignored
                        }

                        try {
                            returnValue[key] = new IronPythonTypeDerivationEngine.Types.PythonFunction(key,
                                string.Empty, false, false, true, null,
                                new List<IPythonParameter>(), new List<IParsedType>());
                        } catch {
                            // ignored
                        }

                        break;

                    case PythonTypeDataSlot typeDataSlot:
                        returnValue[key] = PythonImportedType.CreateProperty(key, typeDataSlot);
                        break;

                    default: {
                        var reflectedType = value.GetType();
                        var documentation = GetDocumentation(value);
                        returnValue[key] = new PythonMemberType(key, new ReflectedInstanceType(reflectedType),
                            documentation);
                        break;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// These getters return null until the background load has set the field; they do not wait
        /// for it.
        /// </summary>
        public IParsedType GetPythonDictType() {
            if (_pythonDictionary == null) {
                return null;
            }

            return _pythonDictionary;
        }

        public IParsedType GetPythonListType() {
            if (_pythonList == null) {
                return null;
            }

            return _pythonList;
        }

        public IParsedType GetPythonSetType() {
            if (_pythonSet == null) {
                return null;
            }

            return _pythonSet;
        }

        public IParsedType GetPythonStringType() {
            if (_pythonString == null) {
                return null;
            }

            return _pythonString;
        }

        public IParsedType GetPythonTupleType() {
            if (_pythonTuple == null) {
                return null;
            }

            return _pythonTuple;
        }

        public IList<INamedTypeProxy> GetStaticFunctionMembers() {
            return _staticFunctionMembers;
        }

        /// <summary>
        /// This name is refused before any import runs.
        /// </summary>
        public dynamic ImportObject(string name) {
            lock (_classLock) {
                if (name == "antigravity") {
                    return null;
                }

                if (name == null || !ModuleNamePattern.IsMatch(name)) {
                    return null;
                }

                // The script imports the module and then names it as the last statement, and
                // Execute's result is returned; with no engine yet, or on any Python error, the
                // result is null.
                var source = _engine?.CreateScriptSourceFromString($"import {name}\n{name}");
                try {
                    return source?.Execute();
                } catch {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns null for search paths not registered through AddSearchPath.
        /// </summary>
        public IImportProxy ImportObjectProxy(string name, ICollection<string> searchPath) {
            var key = new ModuleContextKey(searchPath);
            if (SearchContexts.TryGetValue(key, out var context)) {
                return context.ImportObject(name);
            }

            return null;
        }

        /// <summary>
        /// Any exception, including calling the delegate while it is null because inspect did not
        /// load, gives false.
        /// </summary>
        public bool IsFunction(object function) {
            lock (_classLock) {
                try {
                    bool result = _isFunctionFunc(function);
                    return result;
                } catch {
                    // ignored
                }

                return false;
            }
        }

        public bool IsGeneratorFunction(object function) {
            lock (_classLock) {
                try {
                    bool result = _isGeneratorFunc(function);
                    return result;
                } catch {
                    // ignored
                }

                return false;
            }
        }

        /// <summary>
        /// For an instance request a Python type is wrapped as an instance of itself; other entries
        /// are returned as stored.
        /// </summary>
        public bool TryGetBuiltIn(string name, bool isInstance, out IParsedType type) {
            if (!_builtInTypes.TryGetValue(name, out type)) {
                return false;
            }

            if (isInstance) {
                if (type is IPythonType pythonType) {
                    type = new PythonInstanceType(pythonType);
                }
            }

            return true;
        }

        /// <summary>
        /// Falls back to a CLR type found by TypeHelper, wrapped as an instance or as the type
        /// itself according to isInstance.
        /// </summary>
        public bool TryGetType(string name, bool isInstance, out IParsedType type) {
            if (TryGetBuiltIn(name, isInstance, out type)) {
                return true;
            }

            type = null;
            var realType = TypeHelper.GetSystemType(name);
            if (realType == null) {
                return false;
            }

            if (isInstance) {
                type = new ReflectedInstanceType(realType);
            } else {
                type = new ReflectedMemberInfo(realType);
            }

            return true;
        }

        /// <summary>
        /// Runs on the load thread; a missing builtin module, builtin type or variable list throws
        /// InvalidOperationException there.
        /// </summary>
        private void DoInitialize(DirectoryInfo libPath = null) {
            lock (_classLock) {
                _engine = Python.CreateEngine();
                var engineScope = _engine == null ? null : Python.GetBuiltinModule(_engine);
                if (engineScope == null) {
                    throw new InvalidOperationException();
                }

                _pythonList = new PythonBuiltInType("list",
                    engineScope.GetVariable<PythonType>("list") ?? throw new InvalidOperationException());
                _pythonTuple = new PythonBuiltInType("tuple",
                    engineScope.GetVariable<PythonType>("tuple") ?? throw new InvalidOperationException());
                _pythonDictionary = new PythonBuiltInType("dict",
                    engineScope.GetVariable<PythonType>("dict") ?? throw new InvalidOperationException());
                _pythonSet = new PythonBuiltInType("set",
                    engineScope.GetVariable<PythonType>("set") ?? throw new InvalidOperationException());
                _pythonString = new PythonBuiltInType("str",
                    engineScope.GetVariable<PythonType>("str") ?? throw new InvalidOperationException());

                var engineVariables = engineScope.GetItems();
                if (engineVariables == null) {
                    throw new InvalidOperationException();
                }

                foreach (var variable in engineVariables) {
                    if (variable.Key == null) {
                        continue;
                    }

                    // The builtin dir is kept because FindAllMembers uses it to filter the inspect
                    // results.
                    if (variable.Key == "dir") {
                        _dirFunc = variable.Value;
                    }

                    var result = ProcessBuiltIn(variable.Value, variable.Key);
                    if (result != null) {
                        _builtInTypes[variable.Key] = result;
                    }
                }

                // The inspect import comes after the builtins, so a failure there leaves the
                // builtin types in place.
                TryReadInspect(libPath, _engine);
            }
        }

        /// <summary>
        /// Takes the name and value pairs from getmembers, then keeps only the names that dir
        /// lists: getmembers a and b with dir b and c gives just b; a null dir result keeps every
        /// pair.
        /// </summary>
        private Dictionary<string, object> FindAllMembers(object obj, CancellationToken? token) {
            dynamic members;
            dynamic dirResult;
            lock (_classLock) {
                if (_membersFunc == null) {
                    return new Dictionary<string, object>();
                }

                token?.ThrowIfCancellationRequested();
                members = _membersFunc(obj);
            }

            var memberList = new Dictionary<string, object>();
            foreach (var member in members) {
                token?.ThrowIfCancellationRequested();
                if (member == null) {
                    continue;
                }

                string name = member[0];
                object value = member[1];
                memberList[name] = value;
            }

            dirResult = _dirFunc(obj);
            if (dirResult == null) {
                return memberList;
            }

            var workingList = new Dictionary<string, object>();
            foreach (dynamic attr in dirResult) {
                token?.ThrowIfCancellationRequested();
                string attrName = attr.ToString();
                if (memberList.TryGetValue(attrName, out var value)) {
                    workingList[attrName] = value;
                }
            }

            return workingList;
        }

        /// <summary>
        /// A name that is missing leaves its field null; the ismodule, isclass and ismethod lookups
        /// are discarded.
        /// </summary>
        private void InitializeInspect(ScriptScope scope) {
            if (scope == null) {
                return;
            }

            scope.TryGetVariable("getmembers", out _membersFunc);
            scope.TryGetVariable("getargspec", out _argSpecFunc);
            scope.TryGetVariable("getdoc", out _docFunc);
            scope.TryGetVariable("ismodule", out dynamic _);
            scope.TryGetVariable("isclass", out dynamic _);
            scope.TryGetVariable("ismethod", out dynamic _);
            scope.TryGetVariable("isfunction", out _isFunctionFunc);
            scope.TryGetVariable("isgeneratorfunction", out _isGeneratorFunc);
        }

        // ReSharper disable once UnusedMember.Local
        private object ProcessBuiltIn(object scriptObj, string name) {
            lock (_classLock) {
                switch (scriptObj) {
                    case null:
                        return new PythonMemberType(name, new ReflectedMemberInfo(typeof(void)));
                    case PythonType pT when (Type) pT == null:
                        return null;
                    case PythonType pT:
                        return new PythonBuiltInType(name, pT);
                    case BuiltinFunction bF when bF.__name__ == null:
                        return null;
                    case BuiltinFunction bF:
                        return TypeHelper.GetParsedType(bF, bF.__name__);
                    case bool _:
                        return new PythonMemberType(name, new ReflectedMemberInfo(typeof(bool)));
                    case string _:
                    case NotImplementedType _:
                    case Ellipsis _:
                        return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds the library folder to the engine's search paths before importing inspect; any
        /// failure is swallowed, leaving the inspect delegates null.
        /// </summary>
        private void TryReadInspect(DirectoryInfo lib, ScriptEngine engine) {
            try {
                if (lib == null) {
                    return;
                }

                if (engine == null) {
                    engine = Python.CreateEngine() ?? throw new InvalidOperationException();
                }

                var searchPath = engine.GetSearchPaths() ?? new List<string>();
                searchPath.Add(lib.FullName);
                engine.SetSearchPaths(searchPath);
                var importScope = Python.ImportModule(engine, "inspect");
                InitializeInspect(importScope);
            } catch {
                //ignore
            }
        }

        /// <summary>
        /// Compares search paths as sets, so order and duplicates do not matter: a,b,a equals b,a;
        /// the constructor copies the paths, so later changes to the caller's collection do not
        /// affect the key.
        /// </summary>
        private class ModuleContextKey : IEquatable<ModuleContextKey> {
            private readonly HashSet<string> _searchPath;

            public ModuleContextKey(ICollection<string> searchPath) {
                _searchPath = new HashSet<string>(searchPath);
            }

            public static bool operator ==(ModuleContextKey left, ModuleContextKey right) {
                return Equals(left, right);
            }

            public static bool operator !=(ModuleContextKey left, ModuleContextKey right) {
                return !Equals(left, right);
            }

            public bool Equals(ModuleContextKey other) {
                if (ReferenceEquals(other, null)) {
                    return false;
                }

                if (ReferenceEquals(this, other)) {
                    return true;
                }

                return _searchPath.SetEquals(other._searchPath);
            }

            public override bool Equals(object obj) {
                if (obj == null) {
                    return false;
                }

                if (ReferenceEquals(this, obj)) {
                    return true;
                }

                if (obj.GetType() != GetType()) {
                    return false;
                }

                return Equals((ModuleContextKey) obj);
            }

            /// <summary>
            /// Sums the element hashes, which does not depend on order and so agrees with the set
            /// equality in Equals.
            /// </summary>
            public override int GetHashCode() {
                var result = 0;
                foreach (var str in _searchPath) {
                    result += str != null ? str.GetHashCode() : 0;
                }

                return result;
            }
        }
    }
}
