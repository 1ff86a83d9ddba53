namespace ScriptFoundation.Document
{
    /// <summary>
    /// A syntax tree stored on a document, so the document need not know the language that
    /// parsed it.
    /// </summary>
    public interface IDocumentAst
    {
    }
}
