using TypeDerivationContracts.Documentation;

namespace PythonDerivationContracts.Documentation
{
    /// <summary>
    /// The documentation of several overloads shown as one.
    /// </summary>
    public interface IDocumentationGroup : IDocumentation
    {
    }
}
