using System.Collections.Generic;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Types
{
    /// <summary>
    /// A Python module a script imports.
    /// </summary>
    public interface IPythonModule : IParsedType
    {
        /// <summary>
        /// Gets the types of the module's members.
        /// </summary>
        ICollection<IParsedType> Members { get; }

        /// <summary>
        /// Adds a submodule imported before the module itself was resolved.
        /// </summary>
        void AddInnerModule(IParsedType type);
    }
}
