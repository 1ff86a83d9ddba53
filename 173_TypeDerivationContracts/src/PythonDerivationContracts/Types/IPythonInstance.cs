using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// An instance of a Python class.
    /// </summary>
    public interface IPythonInstance : IInstanceType
    {
        IPythonType PythonClass { get; }
    }
}
