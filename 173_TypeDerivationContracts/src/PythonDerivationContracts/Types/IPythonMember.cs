using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// A field of a Python class; InnerType is the type of its value.
    /// </summary>
    public interface IPythonMember : ITypeWrapper
    {
        bool IsStatic { get; }
    }
}
