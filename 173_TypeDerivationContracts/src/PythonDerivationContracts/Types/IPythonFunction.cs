namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// A Python function that can be called or bound to an instance.
    /// </summary>
    public interface IPythonFunction : IPythonFunctionBase
    {
    }
}
