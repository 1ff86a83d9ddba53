using System;

namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// Names a type by its namespace and name (Type.Name, so generics keep their arity suffix);
    /// two keys with the same namespace and name are equal.
    /// </summary>
    public sealed class TypeNamespaceKey : IEquatable<TypeNamespaceKey>
    {
        public TypeNamespaceKey(string @namespace, string name)
        {
            Namespace = @namespace;
            Name = name;
        }

        public string Namespace { get; }
        public string Name { get; }

        public bool Equals(TypeNamespaceKey other)
        {
            if (other is null)
            {
                return false;
            }

            return string.Equals(Namespace, other.Namespace, StringComparison.Ordinal)
                && string.Equals(Name, other.Name, StringComparison.Ordinal);
        }

        public override bool Equals(object obj) => Equals(obj as TypeNamespaceKey);

        public override int GetHashCode()
        {
            unchecked
            {
                return ((Namespace?.GetHashCode() ?? 0) * 397) ^ (Name?.GetHashCode() ?? 0);
            }
        }

        public override string ToString() => Namespace + "." + Name;
    }
}
