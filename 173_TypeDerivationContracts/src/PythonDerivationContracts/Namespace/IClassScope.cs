using TypeDerivationContracts.Namespace;

namespace PythonDerivationContracts.Namespace
{
    /// <summary>
    /// The scope of a class body.
    /// </summary>
    public interface IClassScope : IDeclarationScope
    {
    }
}
