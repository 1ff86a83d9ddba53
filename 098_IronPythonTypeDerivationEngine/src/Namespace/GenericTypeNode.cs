/*
 * Hierarchy node for a type that is generic or has a generic base or interface. Besides its
 * children, it stores one map for each parent node, from that parent's generic parameters to the
 * type arguments this type supplied for them. When it collects a branch, it uses these maps to
 * carry an incoming argument map down to its children.
 */
using IronPythonTypeDerivationEngine.Types;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace {
    internal class GenericTypeNode : ITypeNode {
        private readonly ConcurrentDictionary<ITypeNode, Dictionary<Type, Type>> _parentGenericMaps;

        public GenericTypeNode(Type type) {
            Type = type;
            Children = new ConcurrentBag<ITypeNode>();
            _parentGenericMaps = new ConcurrentDictionary<ITypeNode, Dictionary<Type, Type>>();
        }

        public ConcurrentBag<ITypeNode> Children { get; }

        public Type Type { get; }

        public void AddParentGenericMap(ITypeNode node, Dictionary<Type, Type> map) { _parentGenericMaps[node] = map; }

        public void CollectBranchTypes(ITypeNode parent, IDictionary<Type, IParsedType> genericMap, ICollection<IParsedType> branchTypes) {
            Dictionary<Type, IParsedType> branchGenericMap = null;

            if (parent != null) {
                // The map is built only when a parent is given and both maps exist. Each parent
                // parameter is re-keyed to the argument this type passed for it. For example,
                // under IList<T>, an entry for IList's T becomes an entry for List's own T.
                // Parameters with no entry are dropped.
                _parentGenericMaps.TryGetValue(parent, out var parentGenericMap);

                if (genericMap != null && parentGenericMap != null) {
                    branchGenericMap = new Dictionary<Type, IParsedType>();
                    foreach (var pair in genericMap) {
                        if (pair.Key == null || !parentGenericMap.TryGetValue(pair.Key, out var otherKey)) {
                            continue;
                        }

                        branchGenericMap[otherKey] = pair.Value;
                    }
                }
            }

            foreach (var node in Children) {
                node?.CollectBranchTypes(this, branchGenericMap, branchTypes);
            }

            // Descendants are collected before this node. Only a public type adds itself, with an
            // empty map when none was built.
            if (Type.IsPublic) {
                branchTypes.Add(new ReflectedGenericInstanceType(Type, branchGenericMap ?? new Dictionary<Type, IParsedType>()));
            }
        }
    }
}
