using ScriptFoundation.Document;
using ScriptFoundation.Source;

namespace TypeDerivationContracts.Namespace
{
    /// <summary>
    /// The outermost scope of a compiled script document.
    /// </summary>
    public interface IDocumentScope : IScope
    {
        /// <summary>
        /// Gets where the document's script starts.
        /// </summary>
        ISourceLocation StartLocation { get; }

        /// <summary>
        /// Gets the document the script was compiled from.
        /// </summary>
        IDocument Document { get; }

        /// <summary>
        /// Runs the compiled script, in the interpreter scope given as data where there is one.
        /// </summary>
        object Execute(object data);
    }
}
