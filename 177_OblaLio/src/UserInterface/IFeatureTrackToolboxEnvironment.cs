/*
 * Extends the feature track environment with one Initialize step that hands in the replay and
 * parameter block collections, the console, and three document editor view models.
 */
using RalvoLio.ViewModels.Script;
using ScriptEditorContracts.ViewModels;
using System;
using System.Collections.ObjectModel;

namespace OblaLio.UserInterface
{
    public interface IFeatureTrackToolboxEnvironment : IFeatureTrackEnvironment, IScriptEditorEnvironment, IScriptEnvironment, IScriptEnvironmentBase, IDisposable
    {
        /// <summary>
        /// Both block collections are ObservableCollection instances, so any later changes to them
        /// raise collection change notifications.
        /// </summary>
        void Initialize(ObservableCollection<IFeatureTrackBlockViewModel> replayBlocks, ObservableCollection<IFeatureTrackBlockViewModel> parameterBlocks, IConsoleViewModel consoleVM, IDocumentEditorViewModel documentVM, IDocumentEditorViewModel toolboxVM, IDocumentEditorViewModel variableLineVM, bool onDocOpen);
    }
}
