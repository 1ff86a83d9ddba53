/*
 * Declares the central scripting context that ties environments, managers, view models and
 * feature-track state together. Events such as ScriptOpenFile, FeatureTrackRegenerateStarted,
 * ScriptCommandExecuted and ParametersChanged each sit next to an On method with a matching
 * argument shape. It exposes the sub-managers declared alongside it, including script objects,
 * groups, testing, the UI adapter and seed-and-bound selection, along with version numbers, folder
 * paths and status flags. It also offers temporary switches that run an action under another
 * environment and report back through a bool or through the action's result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using ScriptFoundation.Services;
using ScriptingContext.Api;
using RalvoLio.ViewModels.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Scripting.Legacy;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    public interface IScriptingContextImplementation : IScriptContext
    {
        event EventHandler<SubjectEventArgs<IDocument>> ScriptOpenFile;
        /// <summary>
        /// Takes the same IDocument type that the event's SubjectEventArgs carries.
        /// </summary>
        void OnScriptOpenFile(IDocument document);
        bool UseScriptSync { get; set; }
        event EventHandler FeatureTrackRegenerateStarted;
        void OnFeatureTrackRegenerateStarted();
        event EventHandler<bool> FeatureTrackRegenerateComplete;
        /// <summary>
        /// The bool carried by FeatureTrackRegenerateComplete matches this success argument.
        /// </summary>
        void OnFeatureTrackRegenerateComplete(bool success);
        event EventHandler<string> ScriptCommandExecuted;
        void OnCommandExecuted(string commandName);
        void RunInMergeHistoryTrackCommand(Action action);
        /// <summary>
        /// This is one of three settable int versions, together with JournalRecordVersion and
        /// JournalFeatureTrackVersion.
        /// </summary>
        int HistoryTrackJournalVersion { get; set; }
        IFeatureTrackBlockContext ActiveContext { get; set; }
        event EventHandler ParametersChanged;
        void OnParametersChanged();
        ICollection<IAddInArchiver> AddInArchivers { get; }
        int JournalRecordVersion { get; set; }
        int JournalFeatureTrackVersion { get; set; }
        IScriptObjectManager_Legacy ScriptObjectManagerLegacy { get; }
        IStandAloneScriptEnvironment StandAloneEnvironment { get; }
        IScriptEditorEnvironment ScriptingEnvironment { get; set; }
        IFeatureTrackEnvironment FeatureTrackEnvironment { get; set; }
        IScriptEnvironment ActiveEnvironment { get; set; }
        /// <summary>
        /// Keyed by int, with each entry holding a collection of APICommandInfo.
        /// </summary>
        Dictionary<int, ICollection<APICommandInfo>> APICommandInfos { get; }
        PackagePartArchiverManager CreateArchiverManager();
        IDocPackageDatabase Database { get; }
        bool IsSolving { get; set; }
        bool FeatureTrackStarted { get; set; }
        bool FileImporting { get; set; }
        string AppDataFolder { get; }
        string ExecutableFolder { get; }
        Action SetSelectionToolAction { get; set; }
        IHistoryTrackViewModelFactory HistoryTrackViewModelFactory { get; set; }
        IScriptUIAdapter ScriptUiAdapter { get; set; }
        IScriptObjectManager ScriptObjectManager { get; }
        IScriptFileManager ScriptFileManager { get; }
        IScriptGroupManager ScriptGroupManager { get; }
        IScriptButtonManager ScriptButtonManager { get; }
        IScriptGalleryManager ScriptGalleryManager { get; }
        IScriptRecordManager ScriptRecordManager { get; }
        IScriptTestingManager ScriptTestingManager { get; }
        IScriptSeedAndBoundSelectionHelper ScriptSeedAndBoundSelectionHelper { get; }
        IScriptIDEViewModelBase ScriptEditorViewModel { get; }
        /// <summary>
        /// Both ScriptEditorViewModel and ActiveEditorViewModel share this interface type, so they
        /// can refer to different editors.
        /// </summary>
        IScriptIDEViewModelBase ActiveEditorViewModel { get; }
        IHistoryTrackViewModel FeatureTrackViewModel { get; }
        IFeatureTrackToolManager FeatureTrackToolManager { get; }
        IFeatureTrackManager FeatureTrackManager { get; }
        IOblaLioFeatureTrackFileManager OblaLioFeatureTrackFileManager { get; }
        UICommand UpdateParameterCommand { get; set; }
        bool IsFeatureTrackingActive { get; }
        bool IsFeatureTrackRegenerating { get; set; }
        string OblaLioAppDataDirectory { get; }
        bool FullEmbeddedScriptRecord { get; }
        Action OnBlockCompleteUpdateAction { get; set; }

        void ForceModelManagerUpdate();
        Guid StartReplace(IList<IEvaluation> items);
        /// <summary>
        /// EndReplace takes a Guid of the kind StartReplace returns, together with an evaluation
        /// list, so the signatures pair the two calls around a replacement.
        /// </summary>
        void EndReplace(Guid id, IList<IEvaluation> items);
        void ActivateScriptEnvironment(IScriptEnvironment environment);
        void RecordCreatedOverride(ICollection<IEvaluation> create);
        /// <summary>
        /// Returns three values through out parameters for the given version: the core and
        /// scripting assemblies and a description resolver.
        /// </summary>
        void GetApiAssemblies(int version, out Assembly core, out Assembly scripting, out IDescriptionResolver resolver);
        void OnBlockScriptComplete();
        ICollection<OblaLio.IEvaluation> SelectAll(ICollection<IEvaluation> seed);
        void AddLegacyBlock(IFeatureTrackBlockData data, List<object> blocks);
        void ScriptUndo(int count);
        IFeatureTrackEnvironment GetFeatureTrackEnvironment(IDocument doc);
        bool HasRelatedFeatureTrackEnvironment(IDocument doc, ICollection<IDocument> documentsToSkip);
        void OpenReplayTool(IScriptParameter parameter, IFeatureTrackBlockViewModel active, IFeatureTrackBlockContext context);
        void ToggleFeatureTracking(UICommand command);
        void WaitForAsync();
        /// <summary>
        /// userString is passed by ref, so the caller's string may be replaced; the number comes
        /// back through evaluatedValue and the bool reports the outcome.
        /// </summary>
        bool EvaluateDimensionExpression(ref string userString, IEvaluation dimensionBeingEdited, out double evaluatedValue);
        void RestoreSimulation();
        void OnHistoryTracksRestored();
        ObjectId NextId { get; set; }
        object InitializeStartBlockLegacy(int journalId, object hasIsActive);
        object GetImage(IScripter scripter);
        void RunScriptButton(string name);
        void OnReplayParameterAdded();
        void SetSelectionTool();
        void AddReplacement(ObjectId orig, ObjectId repl);
        /// <summary>
        /// AddReplacement takes the original id first and the replacement second, while GetOriginal
        /// maps from the newer id back to the original.
        /// </summary>
        ObjectId GetOriginal(ObjectId newId);
        string ConvertValueToDisplay(double value, OptionValueType? type);
        object GetFeatureTrackImportData();
        void UpdateBodyDisplays();
        void LogFeatureTrackFile(string file);
        bool IsScriptEditorVisible();
        void InitializeScripting();
        bool RunToEnd(IDocument doc);
        void AttachWorkbenchDocument(IDocument doc);
        void DeAttachWorkbenchDocument(IDocument doc);
        void CloseEnvironment(IScriptEditorEnvironment environment);
        /// <summary>
        /// Both selections come back as out collections alongside the bool result.
        /// </summary>
        bool PauseAndGetInput(string title, IList<IScriptParameterGroup> parameters, out ICollection<IEvaluation> primarySelection, out ICollection<IEvaluation> secondarySelection);
        bool TryCreateExecutionSwitch(IScriptEnvironment newEnvironment, out IExecutionSwitch exSwitch);
        /// <summary>
        /// In the temporary-switch family, the generic forms return the action's value or task
        /// result, while the Action forms return a bool. One overload takes no environment, and the
        /// script-object-manager form takes an int api instead of one.
        /// </summary>
        Task<T> TryRunTemporarySwitchAsync<T>(IScriptEnvironment newEnvironment, Func<Task<T>> action);
        T TryRunTemporarySwitch<T>(IScriptEnvironment newEnvironment, Func<T> action);
        bool TryRunTemporarySwitch(IScriptEnvironment newEnvironment, Action action);
        bool TryRunTemporarySwitch(Action action);
        bool TryRunTemporaryScriptObjectManagerSwitch(Action action, int api);
        object GetTool(string name);
        IScriptEditorEnvironment CreateScriptingEditor(bool show);
        IFeatureTrackEnvironment CreateFeatureTrackEditor(bool show, bool multiMode);
        IScriptEnvironment GetEnvironment(Guid id);
        /// <summary>
        /// Has the same signature as IScriptUIAdapter.SetUIEnabled, reachable through
        /// ScriptUiAdapter.
        /// </summary>
        void SetUIEnabled(IFeatureTrackBlockViewModel vm, bool value);
        object GetStructureViewPanel();
    }
}
