/*
 * Declares a tree of reflected types. Each node keeps its children in a ConcurrentBag, a
 * thread-safe collection with no order. The tree takes assemblies one at a time, maps a root to a
 * collection of parsed types, and lists the types of a given set of assemblies.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace
{
    public interface ITypeNode
    {
        ConcurrentBag<ITypeNode> Children { get; }
        Type Type { get; }

        void CollectBranchTypes(ITypeNode parent, IDictionary<Type, IParsedType> genericMap, ICollection<IParsedType> branchTypes);
    }

    public interface ITypeTree
    {
        void AddAssembly(Assembly assembly);
        ICollection<IParsedType> GetTypeBranch(IParsedType root);
        ICollection<IParsedType> GetAllTypes(ICollection<Assembly> assemblies);
    }
}
