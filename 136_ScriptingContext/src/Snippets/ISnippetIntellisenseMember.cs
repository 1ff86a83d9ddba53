using ScriptingContext.Intellisense;

namespace ScriptingContext.Snippets
{
    /// <summary>
    /// Defines the contract for members provided by a snippet to intellisense.
    /// </summary>
    public interface ISnippetIntellisenseMember : IIntellisenseMember
    {
        /// <summary>
        /// Gets the snippet that is providing this member.
        /// </summary>
        ICodeSnippet Snippet { get; }
    }
}
