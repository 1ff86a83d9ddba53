using System.Collections.Generic;
using IronPythonActiproModuleManager.Types;
using TypeDerivationContracts.Types;

namespace IronPythonActiproModuleManager
{
    /// <summary>
    /// Implements a resolver for module imports.
    /// </summary>
    public interface IImportResolver
    {
        /// <summary>
        /// Resolves the specified reference.
        /// </summary>
        /// <param name="reference">
        /// The reference to resolve.
        /// </param>
        /// <returns>
        /// The global types that were imported and the current document.
        /// </returns>
        IDictionary<string, IParsedType> Resolve(IImportReference reference);
    }
}
