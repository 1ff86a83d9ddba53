/*
 * Answer request kind; Unknown 0 and full solve 1, through solve post snippets 7.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFindAnswersType
    {
        kFAUnknown = 0,
        kFAFullSolve,
        kFAPost,
        kFAConvergence,
        kFAPartialSolve,
        kFAInputFile,
        kFARestart,
        kFASolvePostSnippets
    }
}
