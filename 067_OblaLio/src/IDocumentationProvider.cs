/*
 * Supplies a documentation string and a title string for a given IEvaluation.
 */
namespace OblaLio
{
    public interface IDocumentationProvider
    {
        string GetDocumentation(IEvaluation eval);
        string GetDocumentationTitle(IEvaluation eval);
    }
}
