namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;

    /// <summary>
    /// <see cref="System.Type"/> extensions.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Check is type assignable raw generic.
        /// </summary>
        /// <param name="type"><see cref="Type"/> to check.</param>
        /// <param name="generic"><see cref="Type"/> to check.</param>
        /// <returns>Returns true if given <see cref="Type"/> is assignable raw generic.</returns>
        public static bool IsAssignableAsRawGeneric(this Type type, Type generic)
        {
            return GetTypeDefinitionForRawGeneric(type, generic) != null;
        }

        /// <summary>
        /// Get type definition for raw generic.
        /// </summary>
        /// <param name="type"><see cref="Type"/> to get the definition.</param>
        /// <param name="generic"><see cref="Type"/> that the definition is based on.</param>
        /// <returns>Type definition for raw generic.</returns>
        public static Type GetTypeDefinitionForRawGeneric(this Type type, Type generic)
        {
            // GetInterfaces includes interfaces inherited from base types. The closed type is
            // returned; for example, List<int> and IList<> give IList<int>. If several closed
            // forms match, the one returned depends on the order GetInterfaces yields.
            foreach (var interfaceType in type.GetInterfaces())
            {
                if (interfaceType.IsGenericType && interfaceType.GetGenericTypeDefinition() == generic)
                {
                    return interfaceType;
                }
            }

            // Generic classes are compared by their definition and others by identity, so a
            // non-generic generic argument matches itself or a base class. The walk stops before
            // object, so object never matches here.
            while (type != null && type != typeof(object))
            {
                var cur = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
                if (generic == cur)
                {
                    return type;
                }

                type = type.BaseType;
            }

            return null;
        }
    }
}
