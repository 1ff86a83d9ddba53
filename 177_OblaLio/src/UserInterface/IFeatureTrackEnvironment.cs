/*
 * Defines the contract for a script editing environment that runs feature track blocks. It
 * combines the editor, interpreter and disposal contracts with tracking state, block and file
 * managers, and separate document view models for the toolbox and block lines. RunBlock returns an
 * IScriptResult for a block's script, and the BlockExecuted event carries values of that same type
 * to its subscribers.
 */
using InterpreterContracts.Results;
using ScriptEditorContracts.ViewModels;
using OblaLio.Scripting;
using System;

namespace OblaLio.UserInterface
{
    public interface IFeatureTrackEnvironment : IScriptEditorEnvironment, IScriptEnvironment, IScriptEnvironmentBase, IDisposable
    {
        event EventHandler<IScriptResult> BlockExecuted;

        IHistoryTrackLocationManager HistoryTrackLocationManager { get; }

        FeatureTrackTrackingState TrackingState { get; set; }

        bool IsActive { get; set; }

        bool FileOpening { get; set; }

        IFeatureTrackBlockContext FeatureTrackContext { get; }

        IFeatureTrackBlockManager FeatureTrackManager { get; }

        IFeatureTrackFileManager FeatureTrackFileManager { get; }

        IDocumentEditorViewModel ToolboxDocumentViewModel { get; }

        IDocumentEditorViewModel BlockLineDocumentViewModel { get; }

        IFeatureTrackTypeManager ResultManager { get; }

        void UpdateDocument(IDocument doc);
        void SetFromTester();

        IScriptResult RunBlock(IFeatureTrackBlockViewBase viewBase, string script, string commandName);
        void WriteBlockMessage(string message);

        /// <summary>
        /// The inherited ConsoleViewModel property has only a getter, so among these interfaces
        /// this method is the member that takes a new console view model.
        /// </summary>
        void SetActiveConsole(IConsoleViewModel consoleViewModel);

    }
}
