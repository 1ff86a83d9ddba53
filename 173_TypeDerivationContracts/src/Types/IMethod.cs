using System.Collections.Generic;

namespace TypeDerivationContracts.Types
{
    /// <summary>
    /// Marks a type that stands for something callable (a function or a .NET method).
    /// </summary>
    public interface IMethod : IParsedType
    {
        /// <summary>
        /// Gets true if arguments of these types can be passed to it.
        /// </summary>
        bool AreParametersValid(IList<IParsedType> parameterTypes);
        /// <summary>
        /// Gives the type of the parameter at the index, or null.
        /// </summary>
        IParsedType GetParameterType(int index);
        /// <summary>
        /// Gets true if it takes any parameter.
        /// </summary>
        bool HasParameters();
    }
}
