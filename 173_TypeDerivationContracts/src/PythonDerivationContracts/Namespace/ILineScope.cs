using TypeDerivationContracts.Namespace;

namespace PythonDerivationContracts.Namespace
{
    /// <summary>
    /// A scope that lies within a line (a lambda, a comprehension): a location inside its span
    /// belongs to it even on a line it shares.
    /// </summary>
    public interface ILineScope : IScope
    {
    }
}
