using System;
using System.Reflection;

namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// An extension method found for a type (Item2), with the type (the type itself, a base or an
    /// interface) it was found through (Item1).
    /// </summary>
    public sealed class ExtensionMethodPair : Tuple<Type, MethodInfo>
    {
        public ExtensionMethodPair(Type containingType, MethodInfo extensionMethod) : base(containingType, extensionMethod)
        {
        }

        public Type ContainingType => Item1;
        public MethodInfo ExtensionMethod => Item2;
    }
}
