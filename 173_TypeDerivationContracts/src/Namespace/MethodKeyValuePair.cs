using System.Reflection;

namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// An extension method together with the key of the type it extends.
    /// </summary>
    public sealed class MethodKeyValuePair
    {
        public MethodKeyValuePair(TypeNamespaceKey key, MethodInfo value)
        {
            Key = key;
            Value = value;
        }

        public TypeNamespaceKey Key { get; }
        public MethodInfo Value { get; }
    }
}
