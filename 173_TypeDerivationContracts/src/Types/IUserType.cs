namespace TypeDerivationContracts.Types
{
    /// <summary>
    /// A type a script declares (a class of the script), known by its name only: no .NET type
    /// stands behind it.
    /// </summary>
    public interface IUserType : IParsedType
    {
    }
}
