using System;

namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// A type together with the key its extension methods are filed under.
    /// </summary>
    public sealed class TypeKeyValuePair
    {
        public TypeKeyValuePair(TypeNamespaceKey key, Type value)
        {
            Key = key;
            Value = value;
        }

        public TypeNamespaceKey Key { get; }
        public Type Value { get; }
    }
}
