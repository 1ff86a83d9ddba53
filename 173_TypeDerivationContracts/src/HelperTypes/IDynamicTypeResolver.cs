namespace TypeDerivationContracts.HelperTypes
{
    /// <summary>
    /// Marks an object whose members are resolved at run time (a dynamic type), instead of
    /// through a static reflection wrapper.
    /// </summary>
    public interface IDynamicTypeResolver
    {
    }
}
