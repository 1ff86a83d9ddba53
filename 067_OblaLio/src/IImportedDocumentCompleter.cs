/*
 * Three Boolean-returning methods, each given one IDocument.
 */
namespace OblaLio
{
    public interface IImportedDocumentCompleter
    {
        bool CompleteDocument(IDocument doc);
        bool IsCompletableByReImport(IDocument doc);
        bool ShouldStoreIncompleteRenderList(IDocument doc);
    }
}
