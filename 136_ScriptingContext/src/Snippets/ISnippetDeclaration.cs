using ScriptingContext.Intellisense;

namespace ScriptingContext.Snippets
{
    /// <summary>
    /// Defines the contract for snippet code declarations that can be filled in.
    /// </summary>
    public interface ISnippetDeclaration
    {
        /// <summary>
        /// Gets the default value if not filled in.
        /// </summary>
        string Default { get; }
        /// <summary>
        /// Gets id for this item.
        /// </summary>
        string Id { get; }
        /// <summary>
        /// Gets the intellisense context for this declaration.
        /// </summary>
        IIntellisenseContext IntellisenseContext { get; }
        /// <summary>
        /// Gets a tooltip for the item.
        /// </summary>
        string ToolTip { get; }
    }
}
