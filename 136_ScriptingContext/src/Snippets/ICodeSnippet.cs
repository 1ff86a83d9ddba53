using System.Collections.Generic;
using System.Linq;

namespace ScriptingContext.Snippets
{
    /// <summary>
    /// Defines the contract for a code snippet.
    /// </summary>
    public interface ICodeSnippet
    {
        /// <summary>
        /// Gets the code to be inserted.
        /// </summary>
        string CodeText { get; }
        /// <summary>
        /// Gets a filter that can be placed on multiple snippets so that only one shows for a give language surrounded scope.
        /// </summary>
        string CustomFilter { get; }
        /// <summary>
        /// Gets the declarations that should show up and be tabbed through.
        /// </summary>
        ICollection<ISnippetDeclaration> Declarations { get; }
        /// <summary>
        /// Gets the language associated with this snippet.
        /// </summary>
        string Language { get; }
        /// <summary>
        /// Gets true if member dot should removed from intellisense before insertion.
        /// </summary>
        bool RemoveMemberDot { get; }
        /// <summary>
        /// Gets the type of surround that should trigger this snippet.
        /// </summary>
        SnippetSurroundType SurroundType { get; }
        /// <summary>
        /// Gets the title of the item.
        /// </summary>
        string Title { get; }
        /// <summary>
        /// Gets the tooltip (description) of the snippet.
        /// </summary>
        string ToolTip { get; }

        /// <summary>
        /// Called when the item is cancelled out.
        /// </summary>
        void OnCancel();
        /// <summary>
        /// Called when the item is selected.
        /// </summary>
        void OnComplete();
    }
}
