/*
 * Hierarchy node for a type with no generic type, base or interface involved. Collecting a branch
 * visits every child first and passes null as the generic map, since a plain node holds no
 * parameter maps. It then adds its own type as a ReflectedMemberInfo if that type is public.
 */
using IronPythonTypeDerivationEngine.Types;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace {
    internal class TypeNode : ITypeNode {
        public TypeNode(Type type) {
            Type = type;
            Children = new ConcurrentBag<ITypeNode>();
        }

        public ConcurrentBag<ITypeNode> Children { get; }

        public Type Type { get; }

        public void CollectBranchTypes(ITypeNode parent, IDictionary<Type, IParsedType> genericMap, ICollection<IParsedType> branchTypes) {
            foreach (var node in Children) {
                node?.CollectBranchTypes(this, null, branchTypes);
            }

            if (Type.IsPublic) {
                branchTypes.Add(new ReflectedMemberInfo(Type, null, true));
            }
        }
    }
}
