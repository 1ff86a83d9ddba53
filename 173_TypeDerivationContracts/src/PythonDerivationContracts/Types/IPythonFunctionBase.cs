using System.Collections.Generic;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// A Python function or method: its parameters, return type and kind.
    /// </summary>
    public interface IPythonFunctionBase : IParsedType
    {
        IList<IParsedType> Decorators { get; }
        string Documentation { get; }
        bool IsGenerator { get; }
        bool IsLambda { get; }
        bool IsStatic { get; }
        IList<IPythonParameter> Parameters { get; }
        IParsedType ReturnType { get; }

        /// <summary>
        /// Tells whether arguments of the given types fit the parameters.
        /// </summary>
        bool AreParametersValid(IList<IParsedType> parameterTypes);

        /// <summary>
        /// Gives the type of the parameter at the index.
        /// </summary>
        IParsedType GetParameterType(int index);

        bool HasParameters();
    }
}
