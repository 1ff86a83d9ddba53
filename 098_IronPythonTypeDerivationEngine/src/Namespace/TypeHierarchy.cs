/*
 * Builds a tree of the types in a queue of assemblies on a worker thread. Each type is linked
 * under its base type and under each interface it implements, and public types are indexed per
 * assembly by namespace and non-generic name. The constructor and AddAssembly fill the queue, and
 * ProcessAssemblies drains it, skipping null and already processed assemblies. GetTypeBranch maps
 * a reflected type to its node and collects that type with its descendants. _classLock guards the
 * queue, the processed set and the node table.
 */
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace {
    public class TypeHierarchy : ITypeTree {
        /// <summary>
        /// Maps each type to its node. Generic bases and interfaces are stored under their generic
        /// definitions, and non-public types get nodes too.
        /// </summary>
        private readonly Dictionary<Type, ITypeNode> _nodes;
        private readonly HashSet<Assembly> _processedAssemblies;
        private readonly Queue<Assembly> _toDoAssemblies;
        /// <summary>
        /// For each assembly, maps (namespace, non-generic name) to a ReflectedMemberInfo, or to a
        /// ReflectedMemberGroup once a second public type shares the key.
        /// </summary>
        private readonly Dictionary<Assembly, Dictionary<Tuple<string, string>, IParsedType>> _typeMap;
        private readonly object _classLock = new object();
        /// <summary>
        /// The worker thread. AddAssembly starts a new one only when this one is missing or has
        /// finished.
        /// </summary>
        private Thread _processThread;

        public TypeHierarchy(IEnumerable<Assembly> assemblies) {
            _toDoAssemblies = new Queue<Assembly>(assemblies);
            _processedAssemblies = new HashSet<Assembly>();
            _nodes = new Dictionary<Type, ITypeNode>();
            _typeMap = new Dictionary<Assembly, Dictionary<Tuple<string, string>, IParsedType>>();
            // Processing starts at once, so queries can run while types are still being added.
            StartProcessThread();
        }

        public void AddAssembly(Assembly assembly) {
            lock (_classLock) {
                _toDoAssemblies.Enqueue(assembly);
            }
            if (_processThread == null || !_processThread.IsAlive) {
                StartProcessThread();
            }
        }

        public ICollection<Assembly> GetAllAssemblies() {
            lock (_classLock) {
                // Returns a copy, so callers can enumerate it while the worker adds assemblies.
                return new List<Assembly>(_processedAssemblies);
            }
        }

        public ICollection<IParsedType> GetAllTypes(ICollection<Assembly> assemblies) {
            var allTypes = new HashSet<IParsedType>();
            foreach (var ass in assemblies) {
                // Null assemblies and ones not yet processed are skipped, and the HashSet merges
                // the values.
                if (ass == null || !_typeMap.TryGetValue(ass, out var list) || list == null) {
                    continue;
                }

                foreach (var kvp in list) {
                    allTypes.Add(kvp.Value);
                }
            }

            return allTypes;
        }

        public ICollection<Type> GetAllTypes() {
            lock (_classLock) {
                // Only public types are listed, even though non-public types also have nodes.
                return new List<Type>(_nodes.Values.Where(t => t?.Type != null && t.Type.IsPublic).Select(t => t.Type));
            }
        }

        public ICollection<IParsedType> GetTypeBranch(IParsedType root) {
            Type type = null;
            IDictionary<Type, IParsedType> genericMap = null;
            // A ReflectedGenericMemberInfo brings its own map. A constructed generic
            // ReflectedMemberInfo is replaced by its generic definition, and its type arguments go
            // into a map keyed by each argument itself. Any other root leaves type null and gives
            // an empty set.
            switch (root) {
                case ReflectedGenericMemberInfo gInfo:
                    type = gInfo.MemberInfo as Type;
                    genericMap = gInfo.GenericTypes;
                    break;
                case ReflectedMemberInfo rInfo:
                    type = rInfo.MemberInfo as Type;
                    if (type != null && type.IsGenericType) {
                        genericMap = new Dictionary<Type, IParsedType>();
                        foreach (var arg in type.GetGenericArguments()) {
                            genericMap[arg] = new ReflectedMemberInfo(arg, null, true);
                        }
                        type = type.GetGenericTypeDefinition();
                    }
                    break;
            }

            var branchTypes = new HashSet<IParsedType>();
            lock (_classLock) {
                // Types not in the tree, including ones from assemblies not processed yet, give an
                // empty set.
                if (type == null || !_nodes.TryGetValue(type, out var typeNode)) {
                    return branchTypes;
                }

                typeNode?.CollectBranchTypes(null, genericMap, branchTypes);
                return branchTypes;
            }
        }

        /// <summary>
        /// Example: for base List&lt;int&gt;, typeDef becomes List&lt;T&gt; and the map is {T -&gt;
        /// int}. For a non-generic base, typeDef is the base itself and the map is null.
        /// </summary>
        private static Dictionary<Type, Type> GenGenericTypeMap(Type baseType, out Type typeDef) {
            typeDef = baseType;
            if (baseType == null || !baseType.IsGenericType) {
                return null;
            }

            typeDef = baseType.GetGenericTypeDefinition();
            if (typeDef != null) {
                return typeDef.GetGenericArguments().Zip(baseType.GetGenericArguments(), (t1, t2) =>
                    new KeyValuePair<Type, Type>(t1, t2)).ToDictionary(p => p.Key, p => p.Value);
            }
            return null;
        }

        private void ProcessAssemblies() {
            // The lock covers only the dequeue and bookkeeping. ProcessAssembly runs without it,
            // so queries can take the lock in the meantime.
            while (true) {
                Assembly ass;

                lock (_classLock) {
                    if (_toDoAssemblies.Count == 0) {
                        break;
                    }

                    ass = _toDoAssemblies.Dequeue();
                    if (ass == null || _processedAssemblies.Contains(ass)) {
                        continue;
                    }

                    // An assembly is marked processed before its types are read, so it is never
                    // processed twice, even if it is queued again.
                    _processedAssemblies.Add(ass);
                }
                ProcessAssembly(ass);
            }
        }

        private void ProcessAssembly(Assembly assembly) {
            // An exception from GetTypes stops this assembly without any report. Types already
            // handled stay in the tree.
            try {
                foreach (var type in assembly.GetTypes()) {
                    ProcessType(type);
                }
            } catch {}
        }

        private ITypeNode ProcessType(Type type) {
            try {
                lock(_classLock) {
                    // The per-assembly index is created for every type seen, whether public or
                    // not.
                    if (!_typeMap.TryGetValue(type.Assembly, out var list)) {
                        _typeMap[type.Assembly] = list = new Dictionary<Tuple<string, string>, IParsedType>();
                    }

                    // Only public types not yet in the tree enter the index, so one type is not
                    // indexed twice.
                    if (type.IsPublic && !_nodes.ContainsKey(type)) {
                        var name = new Tuple<string, string>(type.Namespace, TypeHelper.GetNonGenericName(type));
                        if (!list.TryGetValue(name, out var existingType)) {
                            list[name] = new ReflectedMemberInfo(type, null, false);
                        } else {
                            // Types with the same key are merged. A single entry becomes a group
                            // that holds the new type and the old one, and an existing group gains
                            // the new type.
                            switch (existingType) {
                                case IReflectedMemberGroup grp:
                                    grp.MemberInfos.Add(type);
                                    break;
                                case ReflectedMemberInfo member:
                                    list[name] = new ReflectedMemberGroup(new List<MemberInfo> { type, member.MemberInfo });
                                    break;
                            }
                        }
                    }
                    // A type already in the tree returns its existing node, which also ends the
                    // recursion for shared bases and interfaces.
                    if (_nodes.TryGetValue(type, out var node)) {
                        return node;
                    }
                }
                var baseType = type.BaseType;
                var interfaces = type.GetInterfaces();
                // A generic node is chosen when the type, its base or any interface is generic.
                // Only such a type can need parent parameters re-keyed.
                var tNode = type.IsGenericType || (baseType != null && baseType.IsGenericType) || interfaces.Any(i => i.IsGenericType)
                    ? (ITypeNode)new GenericTypeNode(type)
                    : new TypeNode(type);


                var gRoot = tNode as GenericTypeNode;

                // Parents are processed recursively outside the lock, under their generic
                // definitions. The child is added to each parent's Children, and a generic child
                // stores how each generic parent's parameters map to the arguments it supplied.
                if (baseType != null) {
                    var parentMap = GenGenericTypeMap(baseType, out var gBaseType);
                    var parent = ProcessType(gBaseType ?? baseType);
                    parent.Children.Add(tNode);
                    if (parentMap != null) {
                        gRoot?.AddParentGenericMap(parent, parentMap);
                    }
                }

                foreach (var interType in type.GetInterfaces()) {
                    var parentMap = GenGenericTypeMap(interType, out var gInterType);
                    var parent = ProcessType(gInterType ?? interType);
                    parent.Children.Add(tNode);
                    if (parentMap != null) {
                        gRoot?.AddParentGenericMap(parent, parentMap);
                    }
                }

                lock (_classLock) {
                    // The node is registered only after all its parents are linked. A type whose
                    // processing throws is therefore left out of the table.
                    _nodes.Add(type, tNode);
                }
                return tNode;
            }
            catch (Exception) {}

            // On failure, a new node that is not in the table is returned, so the caller can still
            // attach it as a child.
            return new TypeNode(type);
        }

        private void StartProcessThread() {
            _processThread = new Thread(ProcessAssemblies);
            _processThread.Start();
        }
    }
}
