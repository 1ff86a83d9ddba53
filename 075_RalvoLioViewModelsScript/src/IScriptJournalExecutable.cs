using ScriptEditorContracts.ViewModels;

namespace RalvoLio.ViewModels.Script
{
    /// <summary>
    /// Gives the document and console that journal scripts run against.
    /// </summary>
    public interface IScriptJournalExecutable
    {
        IDocumentEditorViewModel GetCurrentDocument();
        IConsoleViewModel GetCurrentConsole();
    }
}
