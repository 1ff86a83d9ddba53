/*
 * Exposes one node of an AssemblyTree as a browsable namespace for an imported set of assemblies.
 * Each instance holds its tree node and the shared assembly collection. Every query asks the node
 * for its children against those assemblies. A child that carries a Value is returned as that
 * parsed type, and a bare child is wrapped in a new ReflectedAssemblyImport that shares the same
 * assemblies. Equality adds FullName to the base comparison. As with the other namespace types,
 * Assign and ToInstance return the object itself and Call returns null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    internal sealed class ReflectedAssemblyImport : ParsedTypeBase,
        IEquatable<ReflectedAssemblyImport>,
        IReflectedNamespace,
        IImportedType
    {
        /// <summary>
        /// This collection is passed to every child lookup and handed on unchanged to each nested
        /// import, so one collection serves the whole tree.
        /// </summary>
        private readonly ICollection<Assembly> _assemblies;
        private readonly AssemblyTree _root;

        public ReflectedAssemblyImport(AssemblyTree root, ICollection<Assembly> assemblies) : base(root.Name)
        {
            // FullName is copied once from the root node, and the equality checks use it.
            FullName = root.FullName;

            _root = root;
            _assemblies = assemblies;
        }

        /// <summary>
        /// The imported object is the namespace wrapper itself rather than an assembly or a type.
        /// </summary>
        public object ImportedObject => this;

        private string FullName { get; }

        public static bool operator ==(ReflectedAssemblyImport left, IParsedType right)
        {
            // This calls the static object.Equals, which handles null on either side before it
            // reaches the instance Equals(object).
            return Equals(left, right);
        }

        public static bool operator !=(ReflectedAssemblyImport left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public override IParsedType Assign()
        {
            return this;
        }

        public override IParsedType Call()
        {
            return null;
        }

        public bool Equals(ReflectedAssemblyImport other)
        {
            if (other == null)
            {
                return false;
            }

            // Both the base comparison and FullName must agree; string.Equals counts two null
            // FullNames as equal.
            return base.Equals(other) && string.Equals(FullName, other.FullName);
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((ReflectedAssemblyImport) other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((ReflectedAssemblyImport) obj);
        }

        /// <summary>
        /// This is an iterator, so the children are fetched only when enumeration starts and are
        /// fetched again on each enumeration.
        /// </summary>
        public IEnumerable<Type> GetAllTypes()
        {
            ICollection<AssemblyTree> namespaces = _root.GetChildren(_assemblies);
            foreach (AssemblyTree tree in namespaces)
            {
                if (tree == null)
                {
                    continue;
                }

                // Only direct children whose Value wraps a reflected Type are yielded;
                // sub-namespaces are not descended into.
                if (!(tree.Value is IReflectedMemberInfo reflectedMemberInfo))
                {
                    continue;
                }

                if (!(reflectedMemberInfo.MemberInfo is Type type))
                {
                    continue;
                }

                yield return type;
            }
        }

        /// <summary>
        /// Unlike GetMembers, this wraps every non-null child as a nested import, even one that
        /// carries a Value.
        /// </summary>
        public IEnumerable<IParsedType> GetChildren()
        {
            IList<IParsedType> children = new List<IParsedType>();
            foreach (AssemblyTree tree in _root.GetChildren(_assemblies))
            {
                if (tree == null)
                {
                    continue;
                }

                children.Add(new ReflectedAssemblyImport(tree, _assemblies));
            }

            return children;
        }

        public override IDocumentation GetDocumentation()
        {
            return new NamespaceDocumentation(Name);
        }

        /// <summary>
        /// The hash leaves FullName out; two objects that differ only in FullName share a hash,
        /// which is allowed.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            IList<INamedTypeProxy> children = new List<INamedTypeProxy>();
            foreach (AssemblyTree tree in _root.GetChildren(_assemblies))
            {
                if (tree == null)
                {
                    continue;
                }

                // A node with a Value is a concrete member and is proxied as is; one without a
                // Value is only a namespace level.
                if (tree.Value != null)
                {
                    children.Add(new TypeProxy(tree.Value));
                }
                else
                {
                    children.Add(new TypeProxy(new ReflectedAssemblyImport(tree, _assemblies)));
                }
            }

            return children;
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            // The lookup covers a single level below this node against the shared assemblies, and
            // a missing name gives null.
            AssemblyTree typeTree = _root.GetChild(name, _assemblies);
            if (typeTree == null)
            {
                return null;
            }

            if (typeTree.Value != null)
            {
                return typeTree.Value;
            }

            // A node that matches but has no Value is a sub-namespace, so it is wrapped and keeps
            // the same assembly set.
            return new ReflectedAssemblyImport(typeTree, _assemblies);
        }

        public override IParsedType ToInstance()
        {
            return this;
        }
    }
}
