using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Reflection;
using System.Windows.Interop;
using System.Windows.Media.Media3D;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using OblaLio.Command;
using OblaLio.Commands;
using OblaLio.ViewModels;
using OblaLio.Scripting;
using ElroNia;
using MOD = OblaLio.ViewModels.Script;
using VIS = OblaLio.UserInterface;
using RalvoLio.ViewModels.Immersive;

namespace OblaLio
{
    /// <summary>
    /// Script context is the class that expose the scripting api
    /// and abstracts what happens depending on what context is being used.
    /// </summary>
    public partial class ScriptContext : IScriptingContextImplementation, IScriptContext
    {
        private static readonly object ContextLock = new object();
        private IScriptEnvironment _activeEnvironment;
        private IExecutionSwitch _activeSwitch;

        static ScriptContext()
        {
            ScriptVersionAction.Register();
            SelectionClearAction.Register();

            FeatureTracksLegacyModeAction.Register();
            FeatureTracksNewDocModeAction.Register();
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

        private static ScriptContext _instance;
        public static ScriptContext Instance
        {
            get
            {
                return _instance != null ? _instance : (_instance = new ScriptContext());
            }
        }

        private ScriptContext()
        {
            if (ScriptRecordManager != null)
                ScriptRecordManager.RecordNestedCommand = false;

            InteractionWindow.ActiveWindowChanged += (sender, args) =>
            {
                if (args != null && args.WindowChanged && InteractionWindow.ActiveWindow != null)
                {
                    InteractionWindow.ActiveWindow.ActiveToolChanged -= ActiveWindowOnActiveToolChanged;
                    InteractionWindow.ActiveWindow.ActiveToolChanged += ActiveWindowOnActiveToolChanged;
                }
            };
        }

        /// <summary>
        /// Try to run action in a new temporary environment
        /// Can be used for performing headless actions without effecting the current environment
        /// </summary>
        /// <param name="newEnvironment">The new environment to use</param>
        /// <param name="action">the action to perform</param>
        public T TryRunTemporarySwitch<T>(IScriptEnvironment newEnvironment, Func<T> action)
        {
            T result;
            lock (ContextLock)
            {
                if (_activeSwitch != null && !_activeSwitch.IsComplete)
                    return default(T);

                using (new ExecutionSwitch(newEnvironment))
                    result = action.Invoke();
            }

            return result;
        }

        /// <summary>
        /// Try to run action in a new temporary environment
        /// Can be used for performing headless actions without effecting the current environment
        /// </summary>
        /// <param name="newEnvironment">The new environment to use</param>
        /// <param name="action">the action to perform</param>
        public bool TryRunTemporarySwitch(IScriptEnvironment newEnvironment, Action action)
        {
            lock (ContextLock)
            {
                if (_activeSwitch != null && !_activeSwitch.IsComplete)
                    return false;

                using (new ExecutionSwitch(newEnvironment))
                    action.Invoke();
            }

            return true;
        }

        /// <summary>
        /// Try to run action in a stand alone environment
        /// Can be used for performing headless actions without effecting the current environment that will persist for the duration of the action
        /// </summary>
        /// <param name="action">the action to perform</param>
        public bool TryRunTemporarySwitch(Action action)
        {
            lock (ContextLock)
            {
                if (_activeSwitch != null && !_activeSwitch.IsComplete)
                    return false;

                using (new ExecutionSwitch(new StandAloneEnvironment(ScriptAPIContextManager.GetContext())))
                    action.Invoke();
            }

            return true;
        }

        /// <summary>
        /// Try to run action in a script object only context
        /// Can be used for data that is designed around script object input
        /// </summary>
        /// <param name="action">the action to perform</param>
        /// <param name="api">the api level to use</param>
        public bool TryRunTemporaryScriptObjectManagerSwitch(Action action, int api)
        {
            lock (ContextLock)
            {
                if (_activeSwitch != null && !_activeSwitch.IsComplete)
                    return false;

                using (new ExecutionSwitch(new ScriptObjectOnlyScriptEnvironment(api)))
                    action.Invoke();
            }

            return true;
        }

        /// <summary>
        /// Get an object exposing some interaction functionality (used by scripting api only)
        /// </summary>
        public object GetTool(string name)
        {
            if (name == "ProjectToSketch")
                return new ProjectToSketchTool(InteractionWindow.ActiveWindow);

            return null;
        }

        /// <summary>
        /// Create a new scripting context, and optionally show the user interface for it (used by scripting api only)
        /// </summary>
        public IScriptEditorEnvironment CreateScriptingEditor(bool show)
        {
            if (show)
            {
                MainForm.Instance.OpenScriptPanel();
                return ScriptingEnvironment;
            }

            return ScriptingEnvironment ?? (ScriptingEnvironment = ScriptIDEViewModel.Instance.ScriptEnvironment);
        }

        /// <summary>
        /// Create a new feature track context, and optionally show the user interface for it (used by scripting api only)
        /// </summary>
        public IFeatureTrackEnvironment CreateFeatureTrackEditor(bool show)
        {
            if (show)
            {
                MainForm.OpenReplayPanel();
                return FeatureTrackEnvironment = FeatureTrackEditorViewModel.Instance.FeatureTrackEnvironment;
            }

            FeatureTrackEditorViewModel.InitializeForDocumentOpen();
            return FeatureTrackEnvironment = FeatureTrackEditorViewModel.Instance.FeatureTrackEnvironment;
        }

        /// <summary>
        /// Get a custom feature track context for a given guid
        /// </summary>
        public IScriptEnvironment GetEnvironment(Guid id)
        {
            return ScriptEnvironment.GetEnvironment(id);
        }

        /// <summary>
        /// Get the structure panels Content
        /// </summary>
        public object GetStructureViewPanel()
        {
            return MainForm.StructureDockItem.StructureViewPanel;
        }

        /// <summary>
        /// Switch the context on a temporary scope (try ... finally)
        /// </summary>
        public bool TryCreateExecutionSwitch(IScriptEnvironment newEnvironment, out IExecutionSwitch exSwitch)
        {
            lock (ContextLock)
            {
                exSwitch = null;
                if (_activeSwitch != null && !_activeSwitch.IsComplete && _activeSwitch.Environment != newEnvironment)
                    return false;

                exSwitch = _activeSwitch = new ExecutionSwitch(newEnvironment);
                return true;
            }
        }

        /// <summary>
        /// A switch class to handle errors
        /// </summary>
        public partial class ExecutionSwitch : Disposable, IExecutionSwitch
        {
            private readonly IScriptEnvironment _environment;

            public bool IsComplete { get; private set; } = false;
            public IScriptEnvironmentBase Environment { get; }
            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (!disposing)
                        return;

                    lock (ContextLock)
                    {
                        IsComplete = true;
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
        /// Accessor to get the legacy behavior variable in feature tracks
        /// </summary>
        public bool LegacyFeatureTrackDocBehavior => FeatureTrackEditorViewModel.LegacyDocBehavior;
        private bool _enabled = false;
        /// <summary>
        /// Set a variable that allows the script menus to be enabled/disabled
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _enabled;
            }

            set
            {
                _enabled = value;
                if (MainForm.MainFormManager.DockingManager.GetFirstScriptDocumentBar() != null)
                    ScriptIDEViewModel.Instance.Enabled = value;

                if (MainForm.MainFormManager.DockingManager.GetFirstFeatureDocumentBar() != null)
                    FeatureTrackEditorViewModel.Instance.Enabled = value;
            }
        }

        /// <summary>
        /// Is the script environment currently active
        /// </summary>
        public bool HasEnvironment => _activeEnvironment != null;

        /// <summary>
        /// Is the journal currently recording commands that will show in the script editor
        /// </summary>
        public bool IsRecording => HasEnvironment && !ScriptHelper.IsScriptRunning &&
                                           (FeatureTrackEnvironment != null || ActiveEnvironment.RecordEnabled);

        /// <summary>
        /// Has the script context recorded a sketch that needs save. The setter is used as a work around for cancel scenarios
        /// </summary>
        public bool HasRecordedSketch
        {
            get
            {
                return ActiveEnvironment.Document.HasRecordedSketch;
            }
            set
            {
                ActiveEnvironment.Document.HasRecordedSketch = value;
            }
        }

        /// <summary>
        /// API assemblies for OblaLio
        /// </summary>
        public ICollection<Assembly> AllApiAssemblies
        {
            get
            {
                var assemblies = new List<Assembly>();

                foreach (var api in ScriptHelper.ApiRange())
                    assemblies.Add(ScriptGeneratorManager.Instance.GetApiAssembly(api));

                return assemblies;
            }
        }

        /// <summary>
        /// API scripting assemblies for OblaLio
        /// </summary>
        public ICollection<Assembly> AllApiScriptingAssemblies
        {
            get
            {
                var assemblies = new List<Assembly>();

                foreach (var api in ScriptHelper.ApiRange())
                    assemblies.Add(ScriptGeneratorManager.Instance.GetScriptApiAssembly(api));

                return assemblies;
            }
        }

        /// <summary>
        /// The version of the command line to 'play back' when reading actions from a journal
        /// </summary>
        public int JournalRecordVersion { get; set; }


        private IStandAloneScriptEnvironment _standAloneEnvironment;

        public IStandAloneScriptEnvironment StandAloneEnvironment
        {
            get { return _standAloneEnvironment ?? (_standAloneEnvironment = new StandAloneEnvironment(null)); }
        }

        /// <summary>
        /// Gets the environment representing the open scripting editor
        /// </summary>
        public IScriptEditorEnvironment ScriptingEnvironment { get; set; }

        /// <summary>
        /// Gets the environment representing the open feature track editor
        /// </summary>
        public IFeatureTrackEnvironment FeatureTrackEnvironment { get; set; }

        public IScriptEnvironment ActiveEnvironment
        {
            get {
                return _activeEnvironment ?? (_activeEnvironment = StandAloneEnvironment);
            }
            set
            {
                lock (ContextLock)
                {
                    // Ignore set calls when the switch is active
                    if (_activeSwitch != null && !_activeSwitch.IsComplete)
                        return;
                }

                _activeEnvironment = value;
            }
        }

        public IScriptObjectManager ScriptObjectManager
        {
            get
            {
                return ActiveEnvironment.Document.Manager;
            }
        }

        public IScriptFileManager ScriptFileManager
        {
            get
            {
                return OblaLio.Scripting.ScriptFileManager.Instance;
            }
        }

        public IScriptGroupManager ScriptGroupManager
        {
            get
            {
                return OblaLio.Scripting.ScriptGroupManager.Instance;
            }
        }

        public IScriptButtonManager ScriptButtonManager
        {
            get
            {
                return OblaLio.Scripting.ScriptButtonManager.Instance;
            }
        }

        public IScriptRecordManager ScriptRecordManager
        {
            get
            {
                return OblaLio.Scripting.ScriptRecordManager.Instance;
            }
        }

        public IScriptTestingManager ScriptTestingManager => OblaLio.Scripting.ScriptTestingManager.Instance;

        public IScriptSeedAndBoundSelectionHelper ScriptSeedAndBoundSelectionHelper
        {
            get
            {
                return OblaLio.Scripting.Helpers.ScriptSeedAndBoundSelectionHelper.Instance;
            }
        }

        public void ScriptAbort()
        {
            FeatureTrackEnvironment?.Interpreter?.ScriptAbort();
            ScriptingEnvironment?.Interpreter?.ScriptAbort();
            StandAloneEnvironment?.Interpreter?.ScriptAbort();
            ActiveEnvironment?.Interpreter?.ScriptAbort();
        }

        /// <summary>
        /// Close script/feature track editor and dispose environment
        /// </summary>
        public void CloseEnvironment(IScriptEditorEnvironment environment)
        {
            // Close regardless of what environment it is
            {
                if (environment as IFeatureTrackEnvironment != null)
                {
                    if (FeatureTrackEditorViewModel.Instance.IsVisible)
                    {
                        FeatureTrackEditorViewModel.Instance.ToggleShowHide();
                    }
                    else
                    {
                        FeatureTrackEditorViewModel.Instance.RemoveEnvironment();
                    }
                }
                else
                {
                    MainForm.Instance.HideScriptEditorDockItem();
                }

                if (FeatureTrackEnvironment == environment)
                    FeatureTrackEnvironment = null;

                if (ScriptingEnvironment == environment)
                    ScriptingEnvironment = null;

                if (ActiveEnvironment == environment)
                    ActiveEnvironment = FeatureTrackEnvironment ?? ((IScriptEnvironment)ScriptingEnvironment ?? _standAloneEnvironment);
            }
        }

        /// <summary>
        /// Causes the interpreter thread to pause and get input interactively from the user
        /// </summary>
        public bool PauseAndGetInput(string title, IList<IScriptParameterGroup> parameter, out ICollection<IEvaluation> primarySelection, out ICollection<IEvaluation> secondarySelection)
        {
            var recordState = Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled;
            Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled = false; //try to avoid bad records!
            try
            {
                return InteractiveScriptInput.StartInteractiveInput(this, title, parameter, out primarySelection, out secondarySelection);
            }
            catch
            {
                primarySelection = new List<IEvaluation>();
                secondarySelection = new List<IEvaluation>();
                return false;
            }
            finally
            {
                Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled = recordState;
            }
        }

        public void RecordSelectionValidation()
        {
            ValidateSelectionCommandInitializer selectionCommandValidation = new ValidateSelectionCommandInitializer(InteractionWindow.ActiveWindow.RootContext.Selection);
            ScriptRecordManager.AddGeneratedScript(selectionCommandValidation);
        }

        /// <summary>
        /// Allows implementations to show the currently executing line in the feature track / script editor
        /// </summary>
        public void ShowCurrentLine()
        {
            if (MainForm.MainFormManager.DockingManager.GetFirstScriptDocumentBar() == null)
                return;

            ScriptIDEViewModel.Instance.ShowCurrentLine();
        }

        void ActiveWindowOnActiveToolChanged(object sender, ToolChangedEventArgs e)
        {
            Enabled = !(e.NewValue is IScriptTool);
        }
    }
}
