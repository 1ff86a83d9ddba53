/*
 * Exposes one node of a TypeTree as a browsable namespace. GetMembers and GetChildren both walk
 * the node's typed children. A child that has a Value is returned as that parsed type, and
 * otherwise it is wrapped in a new ReflectedNamespace. ResolveName looks up one child and maps it
 * the same way. GetAllTypes pulls reflected Types out of the values the tree returns. Equality
 * adds FullName to the base comparison, and like the other namespace types this one returns itself
 * from Assign and ToInstance and null from Call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    internal sealed class ReflectedNamespace : ParsedTypeBase,
        IEquatable<ReflectedNamespace>,
        IReflectedNamespace
    {
        /// <summary>
        /// Every query reads this node directly, so the wrapper holds no copy of its children.
        /// </summary>
        private readonly TypeTree _root;

        public ReflectedNamespace(TypeTree root) : base(root.Name)
        {
            // FullName is taken once from the root, and the equality checks use it.
            FullName = root.FullName;
            _root = root;
        }

        private string FullName { get; }


        public static bool operator ==(ReflectedNamespace left, IParsedType right)
        {
            // The static object.Equals handles null operands before it calls the instance
            // Equals(object).
            return Equals(left, right);
        }


        public static bool operator !=(ReflectedNamespace left, IParsedType right)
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


        public bool Equals(ReflectedNamespace other)
        {
            if (other == null)
            {
                return false;
            }

            // Both objects must pass the base comparison and have equal FullName strings.
            return base.Equals(other) && string.Equals(FullName, other.FullName);
        }


        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((ReflectedNamespace) other);
        }


        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((ReflectedNamespace) obj);
        }


        public IEnumerable<Type> GetAllTypes()
        {
            // Only values that are IReflectedMemberInfo wrapping a Type survive; other members,
            // such as methods, are filtered out. The result is a lazy LINQ query.
            return _root.GetAllValues().OfType<IReflectedMemberInfo>()
                .Where(rt => rt.MemberInfo is Type).Select(rt => (Type) rt.MemberInfo);
        }


        public IEnumerable<IParsedType> GetChildren()
        {
            // ToList runs the mapping at once, so the caller gets a fixed snapshot rather than a
            // lazy sequence.
            return _root.GetTypedChildren().Select(
                nameTree => nameTree.Value ?? new ReflectedNamespace(nameTree)).ToList();
        }


        public override IDocumentation GetDocumentation()
        {
            return new NamespaceDocumentation(Name);
        }


        public override int GetHashCode()
        {
            // The hash ignores FullName, which is allowed because equal objects still share the
            // base hash.
            return base.GetHashCode();
        }


        public override System.Collections.Generic.IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            IList<INamedTypeProxy> children = new List<INamedTypeProxy>();
            foreach (TypeTree tree in _root.GetTypedChildren())
            {
                // A child with a Value is a concrete type or member; one without is only an
                // intermediate namespace level.
                if (tree.Value != null)
                {
                    children.Add(new TypeProxy(tree.Value));
                }
                else
                {
                    children.Add(new TypeProxy(new ReflectedNamespace(tree)));
                }
            }

            return children;
        }


        /// <summary>
        /// Returns a node's Value, or a nested namespace when the name is just a sub-namespace,
        /// matching what GetMembers lists.
        /// </summary>
        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            var child = _root.GetChild(name);
            if (child == null)
            {
                return null;
            }

            // A valueless child is wrapped only if it is a TypeTree; a valueless child of any
            // other kind resolves to null.
            return child.Value ?? (child is TypeTree tree ? new ReflectedNamespace(tree) : null);
        }


        public override IParsedType ToInstance()
        {
            return this;
        }
    }
}
