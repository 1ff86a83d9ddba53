using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// A parameter of a Python function; InnerType is the type of its value.
    /// </summary>
    public interface IPythonParameter : ITypeWrapper
    {
        /// <summary>
        /// Gets whether the parameter takes keyword arguments (**kwargs).
        /// </summary>
        bool IsDictionary { get; }

        /// <summary>
        /// Gets whether the parameter takes the remaining positional arguments (*args).
        /// </summary>
        bool IsList { get; }

        bool IsOptional { get; }
    }
}
