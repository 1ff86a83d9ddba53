using TypeDerivationContracts.Types;

namespace TypeDerivationContracts.HelperTypes
{
    /// <summary>
    /// Unwrapping of parsed types.
    /// </summary>
    public static class TypeHelpers
    {
        /// <summary>
        /// The class form of a type: an instance gives its class, another wrapper the class of what
        /// it wraps, and anything else itself. Null gives null.
        /// </summary>
        public static IParsedType GetClassType(this IParsedType type)
        {
            switch (type)
            {
                case IInstanceType instance:
                    return instance.InstanceType == null || ReferenceEquals(instance.InstanceType, type)
                        ? null
                        : instance.InstanceType.GetClassType();
                case ITypeWrapper wrapper:
                    return wrapper.InnerType == null || ReferenceEquals(wrapper.InnerType, type)
                        ? null
                        : wrapper.InnerType.GetClassType();
                default:
                    return type;
            }
        }

        /// <summary>
        /// The type inside every wrapper around it; a type that wraps nothing is its own innermost.
        /// </summary>
        public static IParsedType GetInnerMost(this IParsedType type)
        {
            while (type is ITypeWrapper wrapper && wrapper.InnerType != null && !ReferenceEquals(wrapper.InnerType, type))
            {
                type = wrapper.InnerType;
            }

            return type;
        }
    }
}
