namespace TypeDerivationContracts.Types
{
    /// <summary>
    /// Marks a type that stands for something callable (a function or a .NET method).
    /// </summary>
    public interface IMethod : IParsedType
    {
    }
}
