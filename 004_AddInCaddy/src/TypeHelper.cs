/*
 * Tests whether a type is T or derives from or implements it; a null type yields false.
 */
using System;

namespace AddInCaddy
{
    internal static class TypeHelper
    {
        public static bool IsType<T>(Type derivedType)
        {
            Type type = typeof(T);
            return type == derivedType || type.IsAssignableFrom(derivedType);
        }
    }
}
