using System;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// Instance of a .NET type found by reflection.
    /// </summary>
    public interface IReflectedInstanceType : IInstanceType
    {
        /// <summary>
        /// Gets the .NET type of the instance.
        /// </summary>
        Type Type { get; }
    }
}
