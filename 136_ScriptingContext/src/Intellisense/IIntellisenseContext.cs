using TypeDerivationContracts.Contexts;

namespace ScriptingContext.Intellisense
{
    /// <summary>
    /// Defines a contract for intellisense contextual information.
    /// </summary>
    public interface IIntellisenseContext
    {
        /// <summary>
        /// Gets the starting context for intellisense.
        /// </summary>
        IContext Context { get; }
        /// <summary>
        /// Gets the information about the location.
        /// </summary>
        IIntellisenseInfo Info { get; }
    }
}
