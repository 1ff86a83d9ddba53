using ScriptingContext.Intellisense;
using TypeDerivationContracts.Contexts;

namespace ScriptingContext.Snippets
{
    /// <summary>
    /// Defines a contract for snippets that are wrapped members in intellisense.
    /// </summary>
    public interface IIntellisenseSnippetBuilder
    {
        /// <summary>
        /// Attempts to add a snippet based on the context location and intellisense scope.
        /// </summary>
        /// <param name="context">The context for the intellisense location.</param>
        /// <param name="info">The intellisense information for the location.</param>
        /// <returns>Returns true if the snippet could be added - false otherwise.</returns>
        bool TryAddSnippet(IContext context, IIntellisenseInfo info);
    }
}
