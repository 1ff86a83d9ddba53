namespace TypeDerivationContracts.HelperTypes
{
    /// <summary>
    /// A dynamic resolver that wraps other objects; their types' members are listed and searched first.
    /// </summary>
    public interface ITypeWrapperResolver
    {
        /// <summary>
        /// Gets the types of the wrapped objects.
        /// </summary>
        System.Type[] InnerTypes { get; }
    }
}
