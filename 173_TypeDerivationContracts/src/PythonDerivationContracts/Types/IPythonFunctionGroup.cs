using System.Collections.Generic;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// The overloads of a Python function under one name.
    /// </summary>
    public interface IPythonFunctionGroup : IMemberGroup
    {
        IList<IPythonFunction> Overloads { get; }
    }
}
