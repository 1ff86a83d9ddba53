using ScriptEditorContracts.ViewModels;
using System;

namespace OblaLio.UserInterface
{
    //This is an interface for just the minimal stuff we need from History recording/playing:
    //output Console stuff, Document stuff, and responsibility for setting Breakpoints
    public interface IScriptEditorEnvironment : IScriptEnvironment, IScriptEnvironmentBase, IDisposable
    {
        IConsoleViewModel ConsoleViewModel { get; }
        
        IDocumentEditorViewModel DocumentViewModel { get; }

        /// <summary>
        /// Sets a breakpoint on the given script line.
        /// </summary>
        void SetBreakPoint(int line);

        /// <summary>
        /// Switches the document view model until the returned handle is disposed.
        /// </summary>
        IDisposable TempSetDocumentViewModel(IDocumentEditorViewModel viewModel);

        void SetDocument(IScriptDocument doc, IDocumentEditorViewModel viewModel);

        IScriptDocument GetScriptDocument(IDocumentEditorViewModel viewModel);

    }
}
