using TypeDerivationContracts.Namespace;

namespace PythonDerivationContracts.Namespace
{
    /// <summary>
    /// The scope of a function or method.
    /// </summary>
    public interface IMethodScope : IDeclarationScope
    {
    }
}
