using Melmedex.HistoryTracking;
using Melmedex.HistoryTracking.Actions;
using Melmedex.HistoryTracking.Managers;
using Melmedex.HistoryTracking.Scripting;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using ScriptEditorContracts.ViewModels;
using ScriptFoundation.Services;
using OblaLio.Api.V18.Scripting;
using OblaLio.Command;
using OblaLio.Commands;
using OblaLio.DocumentArchive;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Replay.V1;
using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Scripting.Helpers;
using OblaLio.Scripting.Legacy;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using OblaLio.Collections;
using TypeDerivationContracts;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using FeatureTrackCommandInfo = OblaLio.Commands.ScriptObject.V1.FeatureTrackCommandInfo;
using ReplayConnectionKeyFactory = OblaLio.Commands.ScriptObject.V1.ReplayConnectionKeyFactory;

namespace OblaLio
{
    /// <summary>
    /// Provides a context for API scripting.
    /// </summary>
    public abstract class ScriptContext : IScriptingContextImplementation, IScriptContext
    {
        private static readonly object ContextLock = new object();
        /// <summary>
        /// Maps a replacement id back to the original id.
        /// </summary>
        private readonly Dictionary<ObjectId, ObjectId> _reverseReplacementTable = new Dictionary<ObjectId, ObjectId>();
        private readonly Dictionary<Guid, FeatureTrackCommandInfo> _apiReplaceTable = new Dictionary<Guid, FeatureTrackCommandInfo>();
        private readonly List<string> _featureTrackFiles = new List<string>();
        private readonly Dictionary<IMoniker, IScriptEnvironment> _datumEnvironments = new Dictionary<IMoniker, IScriptEnvironment>();

        private IScriptEnvironment _activeEnvironment;
        /// <summary>
        /// Reference to the Ui adapter used to pause script execution for UI input.
        /// </summary>
        protected IScriptUIAdapter _scriptUiAdapter;
        private bool _waitingForAsync;
        private bool _enabled;
        private IStandAloneScriptEnvironment _standAloneEnvironment;

        /// <summary>
        /// Reference to the script object manager of the <see cref="StandAloneEnvironment"/> environment.
        /// </summary>
        protected IScriptObjectManager_Legacy _scriptObjectManagerLegacy;
        private IHistoryTrackViewModelFactory _historyTrackViewModelFactory;

        private IFeatureTrackBlockContext _activeContext;

        /// <summary>
        /// This should really only be set in IronPython scripts.
        /// </summary>
        public ICollection<IAddInArchiver> AddInArchivers { get; } = new List<IAddInArchiver>();

        private int? _historyTrackJournalVersion;

        /// <summary>
        /// Registers the recordable script actions.
        /// </summary>
        static ScriptContext()
        {
            ScriptVersionAction.Register();
            SelectionClearAction.Register();
            FeatureTracksLegacyModeAction.Register();
            FeatureTracksNewDocModeAction.Register();
            FeatureTracksNewParameterModeAction.Register();
            ReplayAddImportParameterAction.Register();
            ReplayInsertScriptAction.Register();
            ReplayOverrideOldSketchModeAction.Register();
            ReplayOverrideSuperSketchModeAction.Register();
            ReplayOverrideSuperSketchShowAxis.Register();
            ReplayOverrideSuperSketchHardPurge.Register();
            ReplayOverrideSuperSketchDimensionFilter.Register();
            ReplayOverrideSuperSketchForceRootPart.Register();
            ReplayOverrideSuperSketchOptionsVersion.Register();
            ParameterLineAddAction.Register();
            VariablesLineAddAction.Register();
            SelectionLineAddAction.Register();
            ReplayParameterScriptAction.Register();
            ParameterLineChangeAction.Register();
            VariableLineChangeAction.Register();
            ScriptPublishedClearAction.Register();
            LineExecuteAction.Register();
            ScriptDeriveTypeAction.Register();
            ScriptCastTypeAction.Register();
            ScriptCloseAction.Register();
            ScriptChangeAction.Register();
            LineChangeAction.Register();
            ScriptUndoAction.Register();
            ScriptClearAction.Register();
            ScriptLineUndoAction.Register();
            ScriptInsertSnippetAction.Register();
            ScriptToolSaveAction.Register();
            ScriptGroupSaveAction.Register();
            ParameterButtonOpenAction.Register();
            ReplaySelectAction.Register();
            ReplayOpenOutputParametersAction.Register();
            ReplayMoveAction.Register();
            ReplayPrependAction.Register();
            ReplayGroupExpandAction.Register();
            ReplayOpenOptionsAction.Register();
            ReplayCloseOptionsAction.Register();
            ReplayChangeSketchPlaneAction.Register();
            ReplayOpenScriptAction.Register();
            ReplayCloseScriptAction.Register();
            LineSelectAction.Register();
            ScriptActiveConsoleChangedAction.Register();
            ScriptActiveDocChangedAction.Register();
            ScriptApiChangedAction.Register();
            ScriptUndoAction.Register();
            ScriptLineUndoAction.Register();
            ScriptSetRecordAction.Register();
            TabChangeAction.Register();
            ScriptSaveAction.Register();
            ScriptSetBreakPointAction.Register();
            ScriptOutputAction.Register();
        }

        /// <summary>
        /// Create the context.
        /// </summary>
        protected ScriptContext()
        {
            LoadManager.Instance.FastLoad = DoFastLoad();
            if (ScriptRecordManager != null)
            {
                ScriptRecordManager.RecordNestedCommand = false;
            }
            // Tool-change handlers are attached only to the newly active window. Removing before
            // adding keeps a window that becomes active again from getting duplicate handlers.
            InteractionWindow.ActiveWindowChanged += (sender, args) =>
            {
                if (args == null || !args.WindowChanged) return;
                if (InteractionWindow.ActiveWindow != null)
                {
                    InteractionWindow.ActiveWindow.ActiveToolChanged -= ActiveWindowOnActiveToolChanged;
                    InteractionWindow.ActiveWindow.ActiveToolChanged += ActiveWindowOnActiveToolChanged;
                }
            };
        }
        /// <summary>
        /// Run Temporary Switch
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="newEnvironment"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public Task<T> TryRunTemporarySwitchAsync<T>(IScriptEnvironment newEnvironment,
            Func<Task<T>> action)
        {
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                // Monitor.Enter and Monitor.Exit are used instead of lock because the lock must
                // stay held until the asynchronous task finishes, not just until this delegate
                // returns. Monitor is reentrant per thread, so the release is posted back to the
                // main thread, where the lock was taken.
                Monitor.Enter(ContextLock);
                try
                {
                    var envSwitch = new ExecutionSwitch(newEnvironment);
                    try
                    {
                        var task = action();
                        // The continuation releases the lock and then restores the previous
                        // environment. Its dispose runs on the continuation thread and takes
                        // ContextLock again inside ExecutionSwitch.Dispose.
                        task.ContinueWith(t =>
                        {
                            ScriptHelper.ExecuteAllOnMainThread(new Task(() => Monitor.Exit(ContextLock)));
                            envSwitch.Dispose();
                                    
                        });
                        return task;
                    }
                    catch (Exception e)
                    {
                        Monitor.Exit(ContextLock);
                        envSwitch.Dispose();
                        return System.Threading.Tasks.Task.FromException<T>(e);
                    }
                }
                catch (Exception e)
                {
                    Monitor.Exit(ContextLock);
                    return System.Threading.Tasks.Task.FromException<T>(e);
                }
            });
               
        }
        /// <summary>
        /// Runs the specified action in the scripting environment given.
        /// The previous scripting environment will be restored when complete.
        /// </summary>
        /// <param name="newEnvironment">The scripting environment to use.</param>
        /// <param name="action">The action to run.</param>
        public T TryRunTemporarySwitch<T>(IScriptEnvironment newEnvironment, Func<T> action)
        {
            // ContextLock is static, so environment switches are serialized across every
            // ScriptContext instance. Because the monitor is reentrant, nested switches on the
            // same thread still work.
            lock (ContextLock)
            {
                // Disposing the switch restores the previous active environment even when action
                // throws. The exception still propagates to the caller, and no false is returned.
                using (new ExecutionSwitch(newEnvironment))
                {
                    return action();
                }
            }
        }

        /// <summary>
        /// Runs the specified action in the scripting environment given.
        /// The previous scripting environment will be restored when complete.
        /// </summary>
        /// <param name="newEnvironment">The scripting environment to use.</param>
        /// <param name="action">The action to run.</param>
        public bool TryRunTemporarySwitch(IScriptEnvironment newEnvironment, Action action)
        {
            lock (ContextLock)
            {
                using (new ExecutionSwitch(newEnvironment))
                {
                    action();
                    return true;
                }
            }
        }
        /// <summary>
        /// Runs the specified action in a stand alone scripting environment.
        /// The previous scripting environment will be restored when complete.
        /// </summary>
        /// <param name="action">The action to run.</param>
        public bool TryRunTemporarySwitch(Action action)
        {
            lock (ContextLock)
            {
                // A fresh stand-alone environment is created for each call at the highest API
                // version, so this call shares no interpreter state with StandAloneEnvironment.
                using (new ExecutionSwitch(new StandAloneEnvironment(ScriptAPIContextManager.GetContext(ScriptHelper.MaxApiVersion))))
                {
                    action();
                    return true;
                }
            }
        }

        public bool TryRunTemporaryScriptObjectManagerSwitch(Action action, int api)
        {
            lock (ContextLock)
            {
                using (new ExecutionSwitch(new ScriptObjectOnlyScriptEnvironment(api)))
                {
                    action();
                    return true;
                }
            }
        }

        /// <summary>
        /// Gets a OblaLio tool interface by name.
        /// </summary>
        /// <param name="name">The name of the tool.</param>
        /// <returns>The tool.</returns>
        public abstract object GetTool(string name);

        /// <summary>
        /// Opens the scripting editor window.
        /// </summary>
        protected abstract void OpenScriptEditor();

        /// <summary>
        /// Gets the script editor view model.
        /// </summary>
        protected abstract IScriptIDEViewModelBase IdeViewModel { get; }

        /// <summary>
        /// Initializes the history track.
        /// </summary>
        protected abstract void InitializeHistoryTrack();

        /// <summary>
        /// Opens the history track window.
        /// </summary>
        protected abstract void OpenHistoryTrack();

        /// <summary>
        /// Gets the history track view model.
        /// </summary>
        protected abstract IHistoryTrackViewModel HistoryTrackViewModel { get; }

        /// <summary>
        /// Called when the history tracks have been restored.
        /// </summary>
        public abstract void OnHistoryTracksRestored();

        /// <summary>
        /// Initializes a legacy start block.
        /// </summary>
        /// <param name="journalId"></param>
        /// <param name="hasIsActive"></param>
        /// <returns></returns>
        public abstract object InitializeStartBlockLegacy(int journalId, object hasIsActive);

        /// <summary>
        /// Enables or disables the UI for the given block.
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="value"></param>
        public abstract void SetUIEnabled(IFeatureTrackBlockViewModel vm, bool value);

        /// <summary>
        /// Gets the structure view panel.
        /// </summary>
        /// <returns></returns>
        public abstract object GetStructureViewPanel();

        /// <summary>
        /// Gets the legacy script object manager.
        /// </summary>
        public abstract IScriptObjectManager_Legacy ScriptObjectManagerLegacy { get; }

        /// <summary>
        /// Gets the API command infos by API version.
        /// </summary>
        public abstract Dictionary<int, ICollection<APICommandInfo>> APICommandInfos { get; }

        /// <summary>
        /// Gets the application data folder.
        /// </summary>
        public abstract string AppDataFolder { get; }

        /// <summary>
        /// Gets the executable folder.
        /// </summary>
        public abstract string ExecutableFolder { get; }

        /// <summary>
        /// Gets or sets the script UI adapter.
        /// </summary>
        public abstract IScriptUIAdapter ScriptUiAdapter { get; set; }

        /// <summary>
        /// Gets the script file manager.
        /// </summary>
        public abstract IScriptFileManager ScriptFileManager { get; }

        /// <summary>
        /// Gets the script group manager.
        /// </summary>
        public abstract IScriptGroupManager ScriptGroupManager { get; }

        /// <summary>
        /// Gets the script button manager.
        /// </summary>
        public abstract IScriptButtonManager ScriptButtonManager { get; }

        /// <summary>
        /// Gets the script gallery manager.
        /// </summary>
        public abstract IScriptGalleryManager ScriptGalleryManager { get; }

        /// <summary>
        /// Gets the OblaLio application data directory.
        /// </summary>
        public abstract string OblaLioAppDataDirectory { get; }

        /// <summary>
        /// Gets whether full embedded scripts are recorded.
        /// </summary>
        public abstract bool FullEmbeddedScriptRecord { get; }

        /// <summary>
        /// Gets the feature track file manager.
        /// </summary>
        public abstract OblaLio.UserInterface.IOblaLioFeatureTrackFileManager OblaLioFeatureTrackFileManager { get; }

        /// <summary>
        /// Selects all items related to the seed.
        /// </summary>
        /// <param name="seed"></param>
        /// <returns></returns>
        public abstract ICollection<IEvaluation> SelectAll(ICollection<IEvaluation> seed);

        /// <summary>
        /// Undo the given number of script steps.
        /// </summary>
        /// <param name="count"></param>
        public abstract void ScriptUndo(int count);

        /// <summary>
        /// Forces an update of the model manager.
        /// </summary>
        public abstract void ForceModelManagerUpdate();

        /// <summary>
        /// Activates the given script environment.
        /// </summary>
        /// <param name="env"></param>
        public abstract void ActivateScriptEnvironment(IScriptEnvironment env);

        /// <summary>
        /// Gets the API assemblies for the given version.
        /// </summary>
        /// <param name="version"></param>
        /// <param name="core"></param>
        /// <param name="scripting"></param>
        /// <param name="resolver"></param>
        public abstract void GetApiAssemblies(int version, out Assembly core, out Assembly scripting, out IDescriptionResolver resolver);

        /// <summary>
        /// Gets the image for the given scripter.
        /// </summary>
        /// <param name="scripter"></param>
        /// <returns></returns>
        public abstract object GetImage(IScripter scripter);

        /// <summary>
        /// Called when a replay parameter has been added.
        /// </summary>
        public abstract void OnReplayParameterAdded();

        /// <summary>
        /// Sets the selection tool.
        /// </summary>
        public abstract void SetSelectionTool();

        /// <summary>
        /// Creates a scripting editor.
        /// </summary>
        /// <param name="show">True to show the scripting editor.</param>
        /// <returns>The scripting environment created.</returns>
        public IScriptEditorEnvironment CreateScriptingEditor(bool show)
        {
            // When shown, ScriptingEnvironment is expected to be set by OpenScriptEditor and is
            // returned as is. When not shown, it is taken from the view model only if it is still
            // null.
            if (show)
            {
                OpenScriptEditor();
                return ScriptingEnvironment;
            }
            return ScriptingEnvironment ??
                (ScriptingEnvironment = ((IHasScripting)IdeViewModel).ScriptEnvironment);
        }

        /// <summary>
        /// Called when application exit
        /// </summary>
        public void OnApplicationExit()
        {
            string parent = null;
            // For each logged feature track file, delete its folder if that file is the only entry
            // in it. Errors for individual files are ignored so that exit continues.
            foreach (string f in _featureTrackFiles)
            {
                try
                {
                    if (File.Exists(f))
                    {
                        FileInfo fi = new FileInfo(f);
                        DirectoryInfo di = fi.Directory;
                        if (di != null && di.GetFiles().Length == 1 && di.GetDirectories().Length == 0)
                        {
                            di.Delete(true);
                            // Track the common parent of the deleted folders. If the folders have
                            // different parents, parent becomes empty and the sweep below is
                            // skipped.
                            if (parent == null && di.Parent != null)
                            {
                                parent = di.Parent.FullName;
                            }
                            else if (di.Parent != null && parent != di.Parent.FullName)
                            {
                                parent = "";
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            if (!string.IsNullOrEmpty(parent))
            {
                DirectoryInfo dir = new DirectoryInfo(parent);
                if (dir.Exists)
                {
                    List<DirectoryInfo> toDelete = new List<DirectoryInfo>();
                    foreach (DirectoryInfo c in dir.GetDirectories().ToList())
                    {
                        // The sweep removes only sibling folders named FeatureTrack* that hold
                        // exactly one file, have no subfolders, and were last written more than 15
                        // whole days ago.
                        if (c.Name.StartsWith("FeatureTrack") && c.GetFiles().Length == 1 && c.GetDirectories().Length == 0)
                        {
                            TimeSpan a = DateTime.Now - c.LastWriteTime;
                            if (a.Days > 15)
                            {
                                toDelete.Add(c);
                            }
                        }
                    }
                    // Deletion happens after enumeration so the directory listing being walked
                    // does not change.
                    foreach (DirectoryInfo d in toDelete)
                    {
                        d.Delete(true);
                    }
                }
            }
        }

        /// <summary>
        /// Creates feature track editor if the original recording (ReplayDocument).
        /// </summary>
        /// <param name="show">True to show the feature track editor.</param>
        /// <param name="multiMode">Multi-Document mode</param>
        /// <returns>The feature track created.</returns>
        public IFeatureTrackEnvironment CreateFeatureTrackEditor(bool show, bool multiMode)
        {
            if (show)
            {
                if (multiMode)
                {
                    InitializeHistoryTrack();
                    OpenHistoryTrack();
                }
                else if (!((IScriptJournal)HistoryTrackViewModel).IsVisible)
                {
                    UICommandManager.Instance.GetUICommand("FeatureTracking").OnExecuteFromTheApi();
                }

                FeatureTrackEnvironment = HistoryTrackViewModel.FeatureTrackEnvironment;
                FeatureTrackEnvironment.FeatureTrackManager.OnDocOpened();
                return FeatureTrackEnvironment;
            }

            InitializeHistoryTrack();
            return FeatureTrackEnvironment = HistoryTrackViewModel.FeatureTrackEnvironment;
        }
        /// <summary>
        /// Gets or sets the next command id to record.
        /// </summary>
        public ObjectId NextId
        {
            get;
            set;
        }

        /// <summary>
        /// Restores the saved history track state.
        /// </summary>
        public void RestoreSimulation()
        {
            // Restore only when the feature track manager is this application's implementation and
            // a history track proxy has been registered.
            if (!(FeatureTrackEnvironment?.FeatureTrackManager is IOblaLioFeatureTrackManager) || ScriptAPIContextManager.HistoryTrackContextProxy == null)
            {
                return;
            }
            var args = FeatureTrackEnvironment.HistoryTrackLocationManager.RestoreState();
            ScriptAPIContextManager.HistoryTrackContextProxy.RestoreState(args, false);
        }

        /// <summary>
        /// Gets the environment given the script record manager ID.
        /// </summary>
        /// <param name="id">The Id of the record manager the environment belongs to.</param>
        /// <returns>Returns the IScriptEnvironment associated with the record manager Id.</returns>
        public IScriptEnvironment GetEnvironment(Guid id)
        {
            return ScriptEnvironment.GetEnvironment(id);
        }

        /// <summary>
        /// Try to create an execution switch that will set the given environment while in scope.
        /// </summary>
        /// <param name="newEnvironment"></param>
        /// <param name="exSwitch"></param>
        /// <returns></returns>
        public bool TryCreateExecutionSwitch(IScriptEnvironment newEnvironment, out IExecutionSwitch exSwitch)
        {
            // The lock covers only the construction of the switch. The caller owns the returned
            // switch and must dispose it to restore the previous environment. The method never
            // returns false.
            lock (ContextLock)
            {
                exSwitch = new ExecutionSwitch(newEnvironment);
                return true;
            }
        }

        /// <summary>
        /// Indicates that if a Import comamnd occurs with no active Feature Track, whether to 
        /// Still add the file
        /// </summary>
        public bool EnableHistoryTrackFileInsert { get; set; }

        /// <summary>
        /// Property to differentiate between the legacy behavior of creating a new track when a docname changes and the new behavior that will restore the old track
        /// </summary>
        public bool LegacyFeatureTrackDocBehavior => HistoryTrackJournalVersion < 3;

        /// <summary>
        /// Enabled for the overall system
        /// </summary>
        public bool Enabled
        {
            set
            {
                // Ignored until an environment has been set explicitly or read through
                // ActiveEnvironment.
                if (_activeEnvironment == null) return;
                bool inSection = false;
                // With the sketcher licensed and a section shown, any section mode other than
                // Sketch counts as being in a section.
                if (License.Instance.IsSuperSketcherEnabled && (InteractionWindow.ActiveWindow?.ShowSection ?? false))
                {
                    var window = InteractionWindow.ActiveWindow;
                    inSection = window == null || window.SectionMode != SectionMode.Sketch;
                }
                // The value is not changed at all while the feature track is editing a sketch or
                // in a section, so _enabled keeps its previous value.
                if (ActiveEnvironment is Melmedex.HistoryTracking.ViewModels.FeatureTrackEnvironment &&
                    (HistoryTrackViewModel.InEditSketch || inSection))
                {
                    return;
                }
                // _enabled is stored even when the active environment is neither kind of editor,
                // in which case no view model is updated.
                _enabled = value;
                if (ActiveEnvironment is Melmedex.HistoryTracking.ViewModels.FeatureTrackEnvironment)
                {
                    HistoryTrackViewModel.Enabled = value;
                }
                else if (ActiveEnvironment is ScriptEditorEnvironment)
                {
                    IdeViewModel.Enabled = value;
                }
            }
            get => _enabled;
        }

        /// <summary>
        /// Checks if the active script environment exists.
        /// </summary>
        public bool HasEnvironment => _activeEnvironment != null;

        /// <summary>
        /// Indicates whether commands are being recorded.
        /// Check not running to avoid infinite recursion.
        /// First one is for FT the later for SE.
        /// </summary>
        public bool IsRecording => HasEnvironment && !ScriptHelper.IsScriptRunning &&
                                   (FeatureTrackEnvironment != null || ActiveEnvironment.RecordEnabled);

        /// <summary>
        /// True if a sketch is being recorded.
        /// </summary>
        public bool HasRecordedSketch
        {
            set => ActiveEnvironment.Document.HasRecordedSketch = value;
            get => ActiveEnvironment.Document.HasRecordedSketch;
        }

        /// <summary>
        /// Sets the external sync manager.
        /// </summary>
        public IExternalSyncManager ExternalSyncManager { get; private set; }

        /// <summary>
        /// Get the list of API assemblies.
        /// </summary>
        public ICollection<Assembly> AllApiAssemblies
        {
            get
            {
                var assemblies = new List<Assembly>();
                foreach (int version in ScriptHelper.ApiRange())
                {
                    assemblies.Add(ScriptGeneratorManager.Instance.GetApiAssembly(version));
                }
                return assemblies;
            }
        }
        /// <summary>
        /// Get the list of API assemblies.
        /// </summary>
        public ICollection<Assembly> AllApiScriptingAssemblies
        {
            get
            {
                var assemblies = new List<Assembly>();
                foreach (int version in ScriptHelper.ApiRange())
                {
                    assemblies.Add(ScriptGeneratorManager.Instance.GetScriptApiAssembly(version));
                }
                return assemblies;
            }
        }

        /// <summary>
        /// Fire event when a file is opened or new doc created etc.
        /// </summary>
        public event EventHandler<SubjectEventArgs<IDocument>> ScriptOpenFile;
        
        /// <summary>
        /// When a file has been opened successfully.
        /// </summary>
        public void OnScriptOpenFile(IDocument document)
        {
            ScriptOpenFile?.Invoke(this,new SubjectEventArgs<IDocument>(document));
        }
        private bool _useScriptSync;
        /// <summary>
        /// Check if we want to use script sync (script sync enables async journal to wait for requests to finish).
        /// </summary>
        public bool UseScriptSync
        {
            get { return _useScriptSync; }
            set 
            {
                _useScriptSync = value;
                if (_useScriptSync)
                {
                    // The callback is registered only when sync is turned on. Setting the value to
                    // false does not unregister it.
                    JournalManager.Instance.SetUseScriptSync(
                        () =>
                        {
                            Session.Current.RunAppendedCommands();
                        });
                }
            }
        }

        /// <summary>
        /// Event for feature track regeneration is about to start.
        /// </summary>
        public event EventHandler FeatureTrackRegenerateStarted;

        /// <summary>
        /// Feature track regeneration is about to start.
        /// </summary>
        public void OnFeatureTrackRegenerateStarted()
        {
            FeatureTrackRegenerateStarted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Event for feature track regeneration is about to complete.
        /// </summary>
        public event EventHandler<bool> FeatureTrackRegenerateComplete;

        /// <summary>
        /// Feature track regeneration has completed.
        /// True if it worked, False if it failed
        /// </summary>
        public void OnFeatureTrackRegenerateComplete(bool success)
        {
            FeatureTrackRegenerateComplete?.Invoke(this, success);
        }

        /// <summary>
        /// Event for when a command has been executed - Used for FT Scripts.
        /// </summary>
        public event EventHandler<string> ScriptCommandExecuted;

        /// <summary>
        /// Method for when a command has been executed - Used for FT Scripts.
        /// </summary>
        public void OnCommandExecuted(string commandName)
        {
            ScriptCommandExecuted?.Invoke(this, commandName);
        }

        /// <summary>
        /// Execute an action in a merge history track command.
        /// </summary>
        /// <param name="action"></param>
        public void RunInMergeHistoryTrackCommand(Action action)
        {
            Session.Current.ExecuteCommand(new MergeHistoryTrackCommand(action));
        }

        /// <summary>
        /// Holds the version of the journal as read from the start block
        /// </summary>
        public int HistoryTrackJournalVersion
        {
            set => _historyTrackJournalVersion = value;
            // With no version read from a start block, outside a running journal the current
            // version is used. Inside a running journal the fallback is 6 or 2 depending on
            // IsDisco.
            get
            {
                if (!_historyTrackJournalVersion.HasValue)
                {
                    if (!JournalManager.Instance.IsJournalRunning) return FeatureTracksVersionModeAction.CurrentVersion;
                    return ApplicationHelper.Instance.IsDisco ? 6 : 2;
                }

                return _historyTrackJournalVersion.GetValueOrDefault();
            }

        }

        /// <summary>
        /// The Context of the FT currently being executed
        /// </summary>
        public IFeatureTrackBlockContext ActiveContext
        {
            get => _activeContext ?? FeatureTrackEnvironment?.FeatureTrackContext;
            set => _activeContext = value;
        }

        /// <summary>
        /// Event for parameter values need to be reloaded.
        /// </summary>
        public event EventHandler ParametersChanged;

        /// <summary>
        /// Set parameters on the command line.
        /// </summary>
        public void OnParametersChanged()
        {
            ParametersChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Retrieves the recorded journal version identifier
        /// </summary>
        public int JournalRecordVersion { get; set; }

        /// <summary>
        /// Retrieves the feature track journal version
        /// </summary>
        public int JournalFeatureTrackVersion
        {
            get => HistoryTrackJournalVersion;
            set => HistoryTrackJournalVersion = value;
        }

        /// <summary>
        /// Gets a stand alone environment.
        /// </summary>
        public IStandAloneScriptEnvironment StandAloneEnvironment
        {
            get
            {
                return _standAloneEnvironment ??
                       (_standAloneEnvironment = new StandAloneEnvironment(null));
            }
        }

        /// <summary>
        /// Gets or sets the IDE script environment.
        /// </summary>
        public IScriptEditorEnvironment ScriptingEnvironment { get; set; }

        /// <summary>
        /// Gets or sets the journal script environment.
        /// </summary>
        public IFeatureTrackEnvironment FeatureTrackEnvironment { get; set; }

        /// <summary>
        /// Gets or sets the active script environment.
        /// </summary>
        public IScriptEnvironment ActiveEnvironment
        {
            get => _activeEnvironment ?? (_activeEnvironment = StandAloneEnvironment);
            set => _activeEnvironment = value;
        }
        /// <summary>
        /// Gets an archiver for save/load operations.
        /// </summary>
        /// <returns>The archiver.</returns>
        public PackagePartArchiverManager CreateArchiverManager()
        {
            return SaveOptions.Default.CreatePartManager(InteractionWindow.ActiveWindow.Document as Document);
        }

        /// <summary>
        /// Gets the document database implementation.
        /// </summary>
        public IDocPackageDatabase Database => FilePackageDatabase.Instance;
        
        /// <summary>
        ///If true something is in the middle of a solve otherwise false.
        /// </summary>
        public bool IsSolving { get; set; }
       
        /// <summary>
        ///If true something has started feature tracking.
        /// </summary>
        public bool FeatureTrackStarted { get; set; }

        /// <summary>
        /// Feature tracking is importing a file (from an api call).
        /// </summary>
        public bool FileImporting { get; set; }

        /// <summary>
        /// Factory for creating history track viewmodels.
        /// </summary>
        public IHistoryTrackViewModelFactory HistoryTrackViewModelFactory
        {
            get => _historyTrackViewModelFactory ??
                   (_historyTrackViewModelFactory = new HistoryTrackingViewModelFactory());
            set => _historyTrackViewModelFactory = value;
        }
        /// <summary>
        /// Gets the script object manager.
        /// Allows for creating objects and assigning them.
        /// Used by Unit tests.
        /// </summary>
        public virtual IScriptObjectManager ScriptObjectManager => ActiveEnvironment.Document.Manager;

        /// <summary>
        /// Gets the script record manager.
        /// Allows for the adding of scripted commands.
        /// Contains Event for when a script has been added and whether we are currently recording.
        /// </summary>
        public IScriptRecordManager ScriptRecordManager => Melmedex.HistoryTracking.Managers.ScriptRecordManager.Instance;

        /// <summary>
        /// Gets the script testing manager.
        /// Used by CATS.
        /// </summary>
        public IScriptTestingManager ScriptTestingManager => Melmedex.HistoryTracking.Managers.ScriptTestingManager.Instance;

        /// <summary>
        /// Gets the script seed and boundary selection helper.
        /// </summary>
        public IScriptSeedAndBoundSelectionHelper ScriptSeedAndBoundSelectionHelper => Scripting.Helpers.ScriptSeedAndBoundSelectionHelper.Instance;

        /// <summary>
        /// Gets the script editor view model.
        /// </summary>
        public IScriptIDEViewModelBase ScriptEditorViewModel => IdeViewModel;

        /// <summary>
        /// Gets the active script editor view model. <see cref="ScriptEditorViewModel"/> or <see cref="FeatureTrackViewModel"/>.
        /// </summary>
        public IScriptIDEViewModelBase ActiveEditorViewModel
        {
            get
            {
                // This reads from Session.Current's context, not this instance.
                if (Session.Current.ScriptingContext.ActiveEnvironment == Session.Current.ScriptingContext.FeatureTrackEnvironment)
                {
                    return FeatureTrackViewModel;
                }

                return ScriptEditorViewModel;
            }
        }

        public bool IsFeatureTrackingActive => HasEnvironment && ActiveEnvironment is IFeatureTrackEnvironment;

        /// <summary>
        /// Gets the feature track viewmodel.
        /// </summary>
        public IHistoryTrackViewModel FeatureTrackViewModel => HistoryTrackViewModel;

        /// <summary>
        /// Gets or sets whether feature track is regenerating.
        /// </summary>
        public bool IsFeatureTrackRegenerating { get; set; }

        /// <summary>
        /// Set the function to execute when block execution is completed.
        /// </summary>
        public Action OnBlockCompleteUpdateAction { get; set; }

        /// <summary>
        /// Gets the feature track tool manager.
        /// </summary>
        public IFeatureTrackToolManager FeatureTrackToolManager => Melmedex.HistoryTracking.Managers.FeatureTrackToolManager.Instance;

        /// <summary>
        /// Gets the feature track manager.
        /// </summary>
        public IFeatureTrackManager FeatureTrackManager => HistoryTrackViewModel.FeatureTrackManager;

        /// <summary>
        /// Gets and sets UI command for UpdateParameter so that it may be disabled if Parameters are disabled.
        /// </summary>
        public UICommand UpdateParameterCommand { get; set; }

        /// <summary>
        /// Attach a workbench document for a feature track manager.
        /// </summary>
        /// <param name="doc"></param>
        public void AttachWorkbenchDocument(IDocument doc)
        {
            if (!HasEnvironment || FeatureTrackEnvironment == null)
            {
                return;
            }
            HistoryTrackViewModel.AttachWorkbenchDoc(doc.Id);
        }

        /// <summary>
        /// Detach a workbench document for a feature track manager.
        /// </summary>
        /// <param name="doc"></param>
        public void DeAttachWorkbenchDocument(IDocument doc)
        {
            if (!HasEnvironment || FeatureTrackEnvironment == null)
            {
                return;
            }
            HistoryTrackViewModel.DeAttachWorkbenchDoc(doc.Id);
        }

        /// <summary>
        /// Notify the feature track manager that a block script has completed.
        /// </summary>
        public void OnBlockScriptComplete()
        {
            FeatureTrackManager.OnScriptComplete();
        }

        /// <summary>
        /// Open the specified replay tool
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="active"></param>
        /// <param name="context"></param>
        public abstract void OpenReplayTool(IScriptParameter parameter, IFeatureTrackBlockViewModel active, IFeatureTrackBlockContext context);

        /// <summary>
        /// Is the Script Editor Visible or has it been closed
        /// </summary>
        /// <returns></returns>
        public abstract bool IsScriptEditorVisible();

        /// <summary>
        /// Event handler to monitor calls to Undo and Redo
        /// </summary>
        /// <param name="command">Whether an undo or redo came in</param>
        public abstract void ToggleFeatureTracking(UICommand command);

        /// <summary>
        /// Initializes scripting.
        /// </summary>
        public abstract void InitializeScripting();

        /// <summary>
        /// Closes the script editor.
        /// </summary>
        public abstract void CloseScriptEditor();

        /// <summary>
        /// Pauses the script and gets input from the user.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="parameter"></param>
        /// <param name="primarySelection"></param>
        /// <param name="secondarySelection"></param>
        /// <returns></returns>
        public abstract bool PauseAndGetInput(string title, IList<IScriptParameterGroup> parameter, out ICollection<IEvaluation> primarySelection, out ICollection<IEvaluation> secondarySelection);

        /// <summary>
        /// Shows the line currently being executed.
        /// </summary>
        public abstract void ShowCurrentLine();

        /// <summary>
        /// Add the specified script block as a block to the feature track.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="blocks"></param>
        public void AddLegacyBlock(IFeatureTrackBlockData data, List<object> blocks)
        {
            // Groups are flattened recursively into blocks in child order. Data that is neither a
            // group nor an executable block is skipped.
            if (data is ReplayGroupData rg)
            {
                foreach (IFeatureTrackBlockData c in rg.GetChildren())
                {
                    AddLegacyBlock(c, blocks);
                }
            }
            else if (data is IExecutableReplayBlockViewModelData rb)
            {
                blocks.Add(new FeatureTrackFileManager.LegacyReplayBlockData(rb.Block, data.BaseTitle,
                    data.ImageKey, (data as ReplayItemData)?.ImportData, (data as ReplayItemData)?.State ?? default(UndoState)));
            }
        }

        public Guid StartReplace(IList<IEvaluation> items)
        {
            // Force update to get all components part ids assigned.
            GraphicsSceneContext.ForceUpdate(new HashSet<INominalBody>(items.OfType<INominalBody>()));
            // Shapeless connection keys are forced on only while the command info captures the
            // items, and the caller's setting is restored in finally even if Update throws.
            bool unique = ReplayConnectionKeyFactory.UseShapeless;
            ReplayConnectionKeyFactory.UseShapeless = true;
            try
            {
                var info = new FeatureTrackCommandInfo();
                info.Update("test", items, new List<IEvaluation>(), new List<IEvaluation>(), false, null);
                var id = Guid.NewGuid();
                _apiReplaceTable[id] = info;
                return id;
            }
            finally
            {
                ReplayConnectionKeyFactory.UseShapeless = unique;
            }
        }

        public void EndReplace(Guid id, IList<IEvaluation> items)
        {
            bool unique = ReplayConnectionKeyFactory.UseShapeless;
            ReplayConnectionKeyFactory.UseShapeless = true;
            try
            {
                // An unknown id is silently ignored, but the displays are still refreshed. The
                // entry is never removed from _apiReplaceTable.
                if (_apiReplaceTable.TryGetValue(id, out FeatureTrackCommandInfo info))
                {
                    info.Update("test", items, new List<IEvaluation>(), new List<IEvaluation>(), false, null);
                }
            }
            finally
            {
                ReplayConnectionKeyFactory.UseShapeless = unique;
            }
            GraphicsSceneContext.UpdateDisplays(true, false);
        }

        public void RecordCreatedOverride(ICollection<IEvaluation> created)
        {
            (FeatureTrackManager as IOblaLioFeatureTrackManager).RecordCreatedOverride(created);
        }

        public IFeatureTrackEnvironment GetFeatureTrackEnvironment(IDocument doc)
        {
            if (!HasEnvironment || FeatureTrackEnvironment == null)
            {
                return null;
            }
            return HistoryTrackViewModel.GetFeatureTrackEnvironment(doc);
        }

        /// <summary>
        /// Check for circular reference.
        /// </summary>
        /// <param name="dimension"></param>
        /// <param name="dependentDimension"></param>
        /// <returns></returns>
        static bool CheckCircularDependency(IEvaluation dimension, IEvaluation dependentDimension)
        {
            // A dimension counts as depending on itself. This also ends the recursion when the
            // chain comes back to the target.
            if (dimension.Equals(dependentDimension))
                return true;
            IList<IEvaluation> dependentOnDimensions;
            if (DCMDataManagerBase.Instance.GetDependentOnDimensions(dimension, out dependentOnDimensions))
            {
                if (dependentOnDimensions.Contains(dependentDimension))
                {
                    return true;
                }
                // This is a depth-first walk over the dependency graph with no visited set. It
                // ends only because any cycle that reaches dependentDimension returns true first,
                // and a cycle that does not pass through it would recurse without end.
                foreach (var childDim in dependentOnDimensions)
                {
                    if (CheckCircularDependency(childDim, dependentDimension))
                        return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Get original od for a new id (Version 2).
        /// </summary>
        /// <param name="newId"></param>
        /// <returns></returns>
        public ObjectId GetOriginal(ObjectId newId)
        {
            ObjectId objectId;
            if (_reverseReplacementTable.TryGetValue(newId, out objectId))
            {
                return objectId;
            }
            // An id with no recorded replacement returns ObjectId.Empty.
            return ObjectId.Empty;
        } 
        /// <summary>
        /// Convert a raw value into a display value.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string ConvertValueToDisplay(double value, UserInterface.OptionValueType? optionType)
        {
            // The option's type is the expression's value type of the same name (none when it has none).
            OptionValueType? type = optionType.HasValue && Enum.TryParse(optionType.Value.ToString(), out OptionValueType valueType)
                ? valueType : (OptionValueType?)null;
            var valueString = value.ToString(CultureInfo.InvariantCulture);
            // The value is formatted with the invariant culture so that the script parser always
            // sees a '.' decimal separator. It is then read as the first expression of the parsed
            // scope.
            var scope = (IScope) StandAloneEnvironment.ParseScript(valueString);
            var expression = scope.GetExpression(1) as IExpression;

            return expression.ConvertToDisplay(ref type, null, null);
        }


        /// <summary>
        /// Evaluate an expression so that the value can be assigned
        /// to the given dimension.
        /// </summary>
        /// <param name="userString"></param>
        /// <param name="dim"></param>
        /// <param name="evaluatedValue"></param>
        /// <returns></returns>
        public bool EvaluateDimensionExpression(ref string userString, IEvaluation dim, out double evaluatedValue)
        {
            evaluatedValue = 0d;
            var dimension = dim as IDimension;
            // A null or empty string, or an evaluation that is not a dimension, returns false with
            // evaluatedValue left at 0.
            if (string.IsNullOrEmpty(userString) || dimension == null)
            {
                return false;
            }
            var datum = dimension.Parent as IDatum;
            // Only dimensions whose parent is a datum can be evaluated, because the datum supplies
            // the sibling dimensions that labels may refer to.
            if (datum == null) return false;
            IScriptEnvironment env;
            // Cache one stand-alone environment per datum moniker, so that variables set for one
            // sketch datum do not leak into another. The cached environment keeps the API context
            // that was active when it was first created.
            if (!_datumEnvironments.TryGetValue(datum.Moniker, out env))
            {
                env = _datumEnvironments[datum.Moniker] =
                    new StandAloneEnvironment(ActiveEnvironment.ApiContext);
            }

            // While feature tracking is active, the expression runs in the feature track
            // interpreter rather than the per-datum environment. The per-datum environment is
            // still created and cached above even in that case.
            if (IsFeatureTrackingActive)
            {
                env = FeatureTrackEnvironment;
            }

            var dimValues = new Dictionary<string, object>();
            var dimDependencies = new HashSet<IDimension>();
            var childrenDims = datum.GetChildren<IDimension>();
            var valueInfo = dimension.GetDimensionValueInfo();
            Dictionary<string, OptionValueType?> addToColon = new Dictionary<string, OptionValueType?>();
            foreach (var childDimension in childrenDims)
            {
                if (ScriptHelper.ContainsVariable(childDimension.Label, userString))
                {
                    addToColon[childDimension.Label] = childDimension.GetDimensionValueInfo().GetType() == typeof(AngleValueInfo)
                        ? OptionValueType.Angle
                        : OptionValueType.NoneString;
                     // Reject the expression if the referenced dimension already depends on this
                     // one, directly or through a chain. Without this check, an expression such as
                     // A = B + 1 while B = A * 2 would record a dependency cycle.
                     if (CheckCircularDependency(childDimension, dimension))
                         return false;
                    dimValues[childDimension.Label] = childDimension.Value;
                    dimDependencies.Add(childDimension);
                }
            }
            string dimexpr = userString;
            string name = "_dimResult";
            // Pick a result variable name that no dimension label in the expression uses, so
            // assigning the result cannot overwrite a dimension value passed to the interpreter.
            // For example, if a child dimension is labelled "_dimResult", the name becomes
            // "_dimResult1".
            while (dimValues.ContainsKey(name))
            {
                name = name + "1";
            }

            env.Interpreter.SetVariables(dimValues);
            OptionValueType? type = valueInfo is AngleValueInfo ? OptionValueType.Angle : OptionValueType.NoneString;
            if (dimexpr.TryConvertToScript(type, out IExpression expr) == false)
                return false;
            // The expression is parsed, converted back to display form with the referenced labels
            // typed through addToColon, and then parsed again. Angle-valued dimensions are marked
            // as Angle and all others as NoneString, so each referenced label is read with its own
            // kind of value.
            dimexpr = expr.ConvertToDisplay(ref type, null, addToColon);
            if (dimexpr.TryConvertToScript(type, out expr) == false)
                return false;

            var result = env.Interpreter.RunScriptNoCommand(name + " = " + expr.Text);
            object obj;

            double value;
            // Fail if the script errored, if it produced no variable, if the result is not a
            // double, or if the value is not positive by Accuracy's tolerance. Zero and negative
            // results are rejected as dimension values.
            if (result.HasError || !env.Interpreter.TryGetVariable(name, out obj) || !(obj is double) ||
                !Accuracy.DoubleIsPositive((double) obj))
                return false;

            value = (double) obj;
            var units = dimension.GetUnits();
            // Length results are converted into the dimension's units and then round-tripped
            // through TryParse using the current culture. This keeps evaluatedValue in the form
            // valueInfo expects. Angles skip this conversion and are used as the interpreter
            // returned them.
            if (!(valueInfo is AngleValueInfo))
            {
                var db = LengthValueInfo.Instance.ConvertTo(value, units);
                if (valueInfo.TryParse(db.ToString(CultureInfo.CurrentCulture), units, out obj) == false)
                    return false;
                value = (double) obj;
            }

            evaluatedValue = value;

            //Remove all existing dependencies
            DCMDataManagerBase.Instance.ClearDependentDimensions(dimension);
            //Add detected dependencies
            foreach (var dependency in dimDependencies)
            {
                DCMDataManagerBase.Instance.AddDependentDimension(dimension,dependency);
            }

            // A plain number with no label references stores no expression. Only expressions that
            // reference other dimensions are kept, so that they can be re-evaluated later.
            dimension.Expression = dimDependencies.IsEmpty() ? string.Empty : userString;
            return true;
        }

        /// <summary>
        /// Runs the specified script button.
        /// </summary>
        public void RunScriptButton(string name)
        {
            // If no button matches the name, button is null and a list containing null is passed
            // on.
            IScriptButton button =
                ScriptButtonManager.GetScriptButtons().FirstOrDefault(b => b.Name == name);

            ((IPublishedScriptManager)ScriptButtonManager).RunPublishedScripts(
                ListHelper.List(button), () => { });
        }

        /// <summary>
        /// The SetSelection Method that sit on the ScriptContext
        /// </summary>
        public Action SetSelectionToolAction { get; set; }

        /// <summary>
        /// Add a replacement for new id to old id (Version 2).
        /// </summary>
        /// <param name="orig"></param>
        /// <param name="repl"></param>
        public void AddReplacement(ObjectId orig, ObjectId repl)
        {
            // The table is keyed by the new id, so that GetOriginal can map a replacement back to
            // its original. Adding the same new id twice keeps the last original.
            _reverseReplacementTable[repl] = orig;
        }

        /// <summary>
        /// Wait for Async requests to be completed.
        /// </summary>
        public void WaitForAsync()
        {
            // Re-entry is guarded because DoEvents can pump messages that call this method again.
            // When script sync is on, the journal does its own waiting through the callback set in
            // UseScriptSync.
            if (_waitingForAsync || UseScriptSync) 
            {
                return;
            }

            _waitingForAsync = true;
            // This polls every 5 ms while pumping Windows Forms messages, so the UI stays
            // responsive and asynchronous completions posted to the UI thread can run.
            while (JournalManager.Instance.IsWaitingForAsyncOperation)
            {
                Thread.Sleep(5);
                System.Windows.Forms.Application.DoEvents();
            }
            _waitingForAsync = false;
        }

        /// <summary>
        /// Get the Feature track data if any.
        /// </summary>
        /// <returns></returns>
        public object GetFeatureTrackImportData()
        {
            if (FeatureTrackEnvironment == null || !ApplicationHelper.Instance.IsDisco) return null;

            return ScriptAPIContextManager.HistoryTrackContextProxy?.CommandData;
        }

        public void UpdateBodyDisplays()
        {
            GraphicsSceneContext.UpdateBodyDisplaysOnly(true, false);
        }

        /// <summary>
        /// Check if we have a Feature track Editor attached to a parent (for models that get inserted) document.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="documentsToSkip"></param>
        /// <returns></returns>
        public bool HasRelatedFeatureTrackEnvironment(IDocument doc, ICollection<IDocument> documentsToSkip)
        {
            // With no logged feature track files, no related environment is searched for.
            if (!_featureTrackFiles.Any())
                return false;
            foreach (var d in InteractionWindow.AllWindows.Select(p => p.Document))
            {
                if (!documentsToSkip.Contains(d) &&
                    UndoManagerBase.Instance.Related(doc, d, true) && HistoryTrackViewModel.GetFeatureTrackEnvironment(d) != null)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Log a feature track file.
        /// </summary>
        /// <param name="file"></param>
        public void LogFeatureTrackFile(string file)
        {
            _featureTrackFiles.Add(file);
        }

        /// <summary>
        /// Run to end the contents of the journal.
        /// </summary>
        /// <returns></returns>
        public bool RunToEnd(IDocument doc)
        {
            // When there is no feature track, this counts as success.
            return !HasEnvironment || FeatureTrackEnvironment == null || HistoryTrackViewModel.RunToEnd(doc.Id);
        }

        /// <summary>
        /// Register API Context Proxy so that the FTContext does not have to load an API
        /// This can be called from unit tests or from an active addin.
        /// </summary>
        /// <param name="proxy"></param>
        /// <param name="version"></param>
        public void RegisterAPIContextProxy(IScriptAPIContextProxy proxy, int version)
        {
            ScriptAPIContextManager.RegisterAPIContextProxy(new Dictionary<int, IScriptAPIContextProxy>(){{version, proxy}});
        }
        /// <summary>
        /// Register API Context Proxies so that the FTContext does not have to load an API
        /// This can be called from unit tests or from an active addin.
        /// </summary>
        /// <param name="proxies"></param>
        public void RegisterAPIContextProxies(Dictionary<int, IScriptAPIContextProxy> proxies)
        {
            ScriptAPIContextManager.RegisterAPIContextProxy(proxies);
        }

        /// <summary>
        /// Register the external sync manager.
        /// </summary>
        /// <param name="syncManager"></param>
        public void RegisterExternalSyncManager(IExternalSyncManager syncManager)
        {
            ExternalSyncManager = syncManager;
        }
        
        /// <summary>
        /// Script Abort.
        /// </summary>
        public void ScriptAbort()
        {
            // Every known interpreter is aborted, since a running script may live in any of them.
            // Null environments and interpreters are skipped.
            FeatureTrackEnvironment?.Interpreter?.ScriptAbort();
            ScriptingEnvironment?.Interpreter?.ScriptAbort();
            StandAloneEnvironment?.Interpreter?.ScriptAbort();
            ActiveEnvironment?.Interpreter?.ScriptAbort();
        }

        /// <summary>
        /// Close the specified environment.
        /// </summary>
        /// <param name="environment"></param>
        public void CloseEnvironment(IScriptEditorEnvironment environment)
        {
            // A visible feature track editor is only hidden, not removed. Its environment
            // references are still cleared below.
            if (environment is IFeatureTrackEnvironment)
            {
                if (HistoryTrackViewModel.IsVisible)
                {
                    HistoryTrackViewModel.ToggleShowHide();
                }
                else
                {
                    HistoryTrackViewModel.RemoveEnvironment();
                }
            }
            else
            {
                CloseScriptEditor();
            }

            // Reset active environments
            if (FeatureTrackEnvironment == environment)
            {
                FeatureTrackEnvironment = null;
            }
            if (ScriptingEnvironment == environment)
            {
                ScriptingEnvironment = null;
            }
            if (ActiveEnvironment == environment)
            {
                // Fall back to the feature track environment, then the editor environment, then
                // any stand-alone environment already created. If all are null, the
                // ActiveEnvironment getter creates a new stand-alone environment on next read.
                ActiveEnvironment = FeatureTrackEnvironment ?? (IScriptEnvironment)ScriptingEnvironment ?? _standAloneEnvironment;
            }
        }

        /// <summary>
        /// Record selection validation.
        /// </summary>
        public void RecordSelectionValidation()
        {
            var scripter = new ValidateSelectionCommandInitializer(InteractionWindow.ActiveWindow.RootContext.Selection, null);
            ScriptRecordManager.AddGeneratedScript(scripter);
        }

        /// <summary>
        /// Active tool changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActiveWindowOnActiveToolChanged(object sender, ToolChangedEventArgs e)
        {
            // Scripting is disabled while a script tool is the active tool and re-enabled for any
            // other tool.
            Enabled = !(e.NewValue is IScriptTool);
        }

        /// <summary>
        /// Whether scripting should start with fast loading.
        /// </summary>
        /// <returns></returns>
        private bool DoFastLoad()
        {
            return IncubatorOptions.ScriptFastStart;
        }

        /// <summary>
        /// Switches the active script environment while in scope.
        /// </summary>
        public class ExecutionSwitch : Disposable, IExecutionSwitch
        {
            readonly IScriptEnvironment _environment;

            public ExecutionSwitch(IScriptEnvironment environment)
            {
                // Remember the previous environment only if one was set explicitly; otherwise
                // store null. Reading ActiveEnvironment directly would lazily create and pin the
                // stand-alone environment, and disposing would then make it the active one.
                _environment = Session.Current.ScriptingContext.HasEnvironment ? Session.Current.ScriptingContext.ActiveEnvironment : null;
                Session.Current.ScriptingContext.ActiveEnvironment = environment;
                Environment = environment;
            }

            /// <summary>
            /// Indicates if the environment switch has completed.
            /// </summary>
            public bool IsComplete { get; private set; }

            /// <summary>
            /// Gets the environment this switch holds.
            /// </summary>
            public IScriptEnvironmentBase Environment { get; }

            /// <summary>
            /// Dispose when the switch goes out of scope.
            /// </summary>
            /// <param name="disposing"></param>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    // Restoring the environment is done only on explicit Dispose; a finalizer path
                    // never touches Session state.
                    if (!disposing) return;
                    lock (ContextLock)
                    {
                        // in case of concurrency issues (Has to be called first we use this check for ontop of the lock, lock is a fail safe)
                        IsComplete = true;
                        // The environment is restored to whatever was active when this switch was
                        // created. Switches must therefore be disposed in reverse order of
                        // creation, or an outer environment gets overwritten.
                        Session.Current.ScriptingContext.ActiveEnvironment = _environment;
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// A command used to run in a new document without recording into the history track
        /// </summary>
        class MergeHistoryTrackCommand : ICommand
        {
            private readonly Action _action;

            public MergeHistoryTrackCommand(Action action)
            {
                _action = action;
                Name = "temp";
            }

            #region ICommand interface members
            //
            // Summary:
            //     Gets the name of the command.
            //
            // Returns:
            //     The command name.
            //
            // Exceptions:
            //   T:System.NullReferenceException:
            //     The Command Info is Null.
            public string Name { get; }
            public void Prepare()
            {
            }

            //
            // Summary:
            //     Applies the command’s state change. || Throws InvalidOperationException
            //     if called more than once.
            //
            // Exceptions:
            //   T:System.InvalidOperationException:
            //     The command was aborted or Apply() has been called more than once.
            //
            //   T:OblaLio.Api.V12.ApiException:
            //     The command could not be executed.
            public void Apply()
            {
                _action();
            }

            //
            // Summary:
            //     Completes command execution.  || Throws InvalidOperationException (Nothing
            //     to complete).
            //
            // Exceptions:
            //   T:System.InvalidOperationException:
            //     The command was aborted or Apply() has not been called.
            //
            //   T:OblaLio.Api.V12.ApiException:
            //     The command could not be completed.
            public void Complete()
            {
            }

            //
            // Summary:
            //     Tidies up this command when all processing is done.
            //
            // Parameters:
            //   succeeded:
            //     True if the command executed successfully, otherwise false.
            public void Finally(bool succeeded)
            {
            }
            #endregion

            #region ICommandBase interface members
            //
            // Summary:
            //     Gets whether the command is Aborted.
            public bool IsAborted { get; }
            #endregion

            #region ICommandReplayable interface members
            //
            // Summary:
            //     Start to execute the command.
            //
            // Returns:
            //     Returns an IHasExecutableCommand object to edit Initializer.
            public IHasExecutableCommand StartExecutableCommand()
            {
                return new MergeInitializer();
            }

            //
            // Summary:
            //     Gets the IHasExecutableCommand object.
            //
            // Returns:
            //     Returns the IHasExecutableCommand object.
            public IHasExecutableCommand GetExecutableCommand()
            {
                return new MergeInitializer();
            }
            #endregion

            private class MergeInitializer : IHasExecutableCommand, IScripter
            {
                public bool Execute()
                {
                    // Execute does nothing and reports false. The initializer exists only to carry
                    // MergeHistoryTracking.
                    return false;
                }

                public object ImageKey { get; set; }
                public bool OverwriteName { get; set; }
                public string Name { get; set; }
                public string Script { get; set; }
                public int UndoId { get; set; }
                public Image Image { get; set; }

                public Dictionary<string, string> ParameterOverrides { get; set; }

                public void OnDeserialize(bool copy)
                {
                }

                public bool IgnoreReplay => false;

                public bool MergeHistoryTracking { get; set; } = true;
            }
        }
    }
}
