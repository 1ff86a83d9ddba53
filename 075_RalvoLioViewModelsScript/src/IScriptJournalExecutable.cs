/*
 * Extends the OblaLio script journal with getters for the current document editor and console.
 */
using ScriptEditorContracts.ViewModels;

namespace RalvoLio.ViewModels.Script
{
    public interface IScriptJournalExecutable : OblaLio.UserInterface.IScriptJournal
    {
        IDocumentEditorViewModel GetCurrentDocument();
        IConsoleViewModel GetCurrentConsole();
    }
}
