using System.Collections.Generic;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// The overloads of a Python function under one name, standing where one function would.
    /// </summary>
    public interface IPythonFunctionGroup : IPythonFunctionBase, IMemberGroup
    {
        IList<IPythonFunction> Overloads { get; }
    }
}
