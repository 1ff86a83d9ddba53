using TypeDerivationContracts.Types;

namespace IronPythonActiproModuleManager.Types
{
    /// <summary>
    /// Represents a reference to module import.
    /// </summary>
    public interface IImportReference : IParsedType
    {
        /// <summary>
        /// Gets the import module name.
        /// </summary>
        string ImportName { get; }
    }
}
