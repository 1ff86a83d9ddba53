/*
 * Manages the editable history of one document as a chain of block view models that starts at
 * StartBlock, with parameters in a second chain that starts at StartParameter. The constructor
 * looks up the per-instance UI commands and wires them to handlers. Initialize then builds both
 * start blocks, fills the caller's collections and subscribes to recording and session events, so
 * it must run before any member that walks from StartBlock or StartParameter. Properties such as
 * State, ActiveBlock and RunToEnd walk the forward-flattened chain and judge each block by its
 * UndoState, RegenerateRequired and HasError. The CleanUp methods only set flags, and
 * DoCleanUpParametersAndGroups later turns them into one block removal.
 */
namespace Melmedex.HistoryTracking.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Melmedex.HistoryTracking.Commands;
    using Melmedex.HistoryTracking.ViewModels;
    using Melmedex.Tracking.Managers;
    using RalvoLio.ViewModels.Script;
    using OblaLio;
    using OblaLio.Geometry;
    using OblaLio.Scripting;
    using OblaLio.SessionCore;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;

    /// <summary>
    /// Implements <see cref="IOblaLioFeatureTrackManager"/>
    /// </summary>
    [ProtectedAPI]
    public partial class FeatureTrackManager : Disposable, IOblaLioFeatureTrackManager, IFeatureTrackCommandManager
    {
        /// <summary>
        /// The activate command.
        /// </summary>
        private readonly UICommand _activateCommand;

        /// <summary>
        /// The un group command.
        /// </summary>
        private readonly UICommand _unGroupCommand;

        /// <summary>
        /// The collapse command.
        /// </summary>
        private readonly UICommand _collapseCommand;

        /// <summary>
        /// The copy command.
        /// </summary>
        private readonly UICommand _copyCommand;

        /// <summary>
        /// The delete command.
        /// </summary>
        private readonly UICommand _deleteCommand;

        /// <summary>
        /// The insert custom block.
        /// </summary>
        private readonly UICommand _insertCustom;

        /// <summary>
        /// The instance id.
        /// </summary>
        private readonly int _instanceId;

        /// <summary>
        /// The load command.
        /// </summary>
        private readonly UICommand _loadCommand;

        /// <summary>
        /// The merge command.
        /// </summary>
        private readonly UICommand _mergeCommand;

        /// <summary>
        /// The method command.
        /// </summary>
        private readonly UICommand _methodCommand;

        /// <summary>
        /// The paste command.
        /// </summary>
        private readonly UICommand _pasteCommand;

        /// <summary>
        /// The rebase command.
        /// </summary>
        private readonly UICommand _rebaseCommand;

        /// <summary>
        /// The regenerate command.
        /// </summary>
        private readonly UICommand _regenerateCommand;

        /// <summary>
        /// The suppress command.
        /// </summary>
        private readonly UICommand _suppressCommand;

        /// <summary>
        /// The unsuppress command.
        /// </summary>
        private readonly UICommand _unSuppressCommand;
        /// <summary>
        /// The constructor wires this command's Execute handler to flip _hideNonModelChangingBlocks
        /// and refresh, and its Update handler shows that flag through the command's Checked state.
        /// </summary>
        private readonly UICommand _hideNonModelingChangesCommand;
        /// <summary>
        /// Like the commands above, these are looked up by name and bound to their Execute handlers
        /// in the constructor.
        /// </summary>
        private readonly UICommand _cut;
        private readonly UICommand _pasteBelow;
        private readonly UICommand _updateFromCAD;

        /// <summary>
        /// An explicit selection block to be selected on mouse up (surface tool)
        /// </summary>
        private IFeatureTrackBlockViewModel _clearOthersSelectionOnMouseUp;

        /// <summary>
        /// The current scripter.
        /// </summary>
        private IScripter _currentScripter;

        /// <summary>
        /// The temp scripter.
        /// </summary>
        private IScripter _tempScripter;

        /// <summary>
        /// The current step.
        /// </summary>
        private IFeatureTrackUndoStep _currentStep;

        /// <summary>
        /// The current temp.
        /// </summary>
        private IFeatureTrackUndoStep _currentTemp;

        /// <summary>
        /// debugging block
        /// </summary>
        private IScriptBlock _debuggingBlock;

        /// <summary>
        /// Is manager active?
        /// </summary>
        private bool _isManagerActive;

        /// <summary>
        /// Ignore receiving a state change.
        /// </summary>
        private bool _ignoreStateChange;

        /// <summary>
        /// Flag to signal need for parameter cleanup.
        /// </summary>
        private bool _parameterCleanupRequired;

        /// <summary>
        /// Flag to signal that a cleanup is needed.
        /// </summary>
        private bool _groupCleanupRequired;

        /// <summary>
        /// Replaced by a new empty set before each session command, but only when
        /// ApplicationHelper.Instance.IsDisco is true.
        /// </summary>
        private HashSet<StatusInformationItem> _currentErrors;

        /// <summary>
        /// Stores ScriptingOptimization controls to track changes
        /// </summary>
        private readonly Dictionary<OblaLio.Scripting.IBlockBase, OblaLio.Scripting.IOptimizationControl> _optimizationControls = new Dictionary<IBlockBase, IOptimizationControl>();

        /// <summary>
        /// The run manager.
        /// </summary>
        private Tracking.Managers.IOblaLioReplayRunManager _runManager;

        /// <summary>
        /// Sketch data.
        /// </summary>
        private SketchRecordData _sketchData;

        /// <summary>
        /// The sketching commands.
        /// </summary>
        private IList<IFeatureTrackSketchUndoStep> _sketchingCommands;
        /// <summary>
        /// Separate selection state is kept for the block list and the parameter list.
        /// </summary>
        private readonly SelectionData _blockSelection = new SelectionData();
        private readonly SelectionData _parameterSelection = new SelectionData();
        /// <summary>
        /// Starts true, so the first toggle through the hide command turns hiding off.
        /// </summary>
        private bool _hideNonModelChangingBlocks = true;
        private Dictionary<IFeatureTrackBlockViewModel, string> _wbMessages = new Dictionary<IFeatureTrackBlockViewModel, string>();

        /// <summary>
        /// The version map.
        /// </summary>
        private Dictionary<Guid, Guid> _versionMap = new Dictionary<Guid, Guid>();

        /// <summary>
        /// Initializes a new instance of the FeatureTrackManager class.
        /// </summary>
        /// <param name="instanceId">
        /// The instance id.
        /// </param>
        /// <param name="environment">
        /// The environment.
        /// </param>
        /// <param name="doc">
        /// The document this manager is for
        /// </param>
        public FeatureTrackManager(int instanceId, IFeatureTrackEnvironment environment, IDocument doc, bool fromTester = false)
        {
            if (!ApplicationHelper.Instance.IsDisco)
            {
                var instanceCount = InteractionWindow.AllWindows.Count(p => UndoManagerBase.Instance.Related(doc, ((IHostWindow)p).Document, true));
            }

            // remove default implementation for updating command status
            if (ApplicationHelper.Instance.IsDisco)
            {
                UICommandManager.Instance.RemoveCommandUpdater(new FeatureTrackCommandUpdater());
                UICommandManager.Instance.AddCommandUpdater(new FeatureTrackCommandUpdater());
            }

            // Created cleared before the other setup steps.
            FileLoading = new Flag(false);
           
            ScriptEnvironment = environment;
            FromTester = fromTester;
            Document = doc;
            // The document is flagged as feature-track enabled as soon as a manager is built for
            // it, before any command is bound.
            Document.IsFeatureTrackEnabled = true;
            _instanceId = instanceId;

            // Each command is fetched by its name through GetInstancedCommand, and its Execute
            // event is bound to the matching handler of this manager.
            _activateCommand = GetInstancedCommand("ScriptReplayActivate");
            _activateCommand.Execute += Activate;

            _unGroupCommand = GetInstancedCommand("ScriptReplayUnGroup");
            _unGroupCommand.Execute += UnGroup;

            _collapseCommand = GetInstancedCommand("ScriptReplayCollapse");
            _collapseCommand.Execute += CollapseAll;

            _regenerateCommand = GetInstancedCommand("ScriptReplayRegenerate");
            _regenerateCommand.Execute += Regenerate;

            _insertCustom = GetInstancedCommand("ScriptReplayInsertCustom");
            _insertCustom.Execute += InsertCustom;

            _loadCommand = GetInstancedCommand("ScriptReplayLoad");
            _loadCommand.Execute += Load;

            _updateFromCAD = GetInstancedCommand("ScriptReplayUpdateFromCAD");
            _updateFromCAD.Execute += UpdateCAD;

            _cut = GetInstancedCommand("ScriptReplayCut");
            _cut.Execute += CutOnExecute;
            _pasteBelow = GetInstancedCommand("ScriptReplayPasteBelow");
            _pasteBelow.Execute += PasteBelowOnExecute;

            _rebaseCommand = GetInstancedCommand("ScriptReplayRebase");
            _rebaseCommand.Execute += Rebase;

            _copyCommand = GetInstancedCommand("ScriptReplayCopy");
            _copyCommand.Execute += Copy;

            _pasteCommand = GetInstancedCommand("ScriptReplayPaste");
            _pasteCommand.Execute += Paste;

            _mergeCommand = GetInstancedCommand("ScriptReplayMerge");
            _mergeCommand.Execute += Merge;

            _methodCommand = GetInstancedCommand("ScriptReplayMethod");
            _methodCommand.Execute += Method;

            _suppressCommand = GetInstancedCommand("ScriptReplaySuppress");
            _suppressCommand.Execute += Suppress;

            _unSuppressCommand = GetInstancedCommand("ScriptReplayUnsuppress");
            _unSuppressCommand.Execute += UnSuppress;

            _deleteCommand = GetInstancedCommand("ScriptReplayDelete");
            _deleteCommand.Execute += Delete;

            _hideNonModelingChangesCommand = GetInstancedCommand("ScriptReplayHideNonModelChangingBlocks");
            // After the flag is flipped, Refresh(false) runs so the block list reflects the new
            // hide setting.
            _hideNonModelingChangesCommand.Execute += (sender, args) =>
            {
                _hideNonModelChangingBlocks = !_hideNonModelChangingBlocks;
                Refresh(false);
            };
            _hideNonModelingChangesCommand.Update += (sender, args) => _hideNonModelingChangesCommand.Checked = _hideNonModelChangingBlocks;
            // The run manager gets this manager as its owner, and the last step subscribes to
            // smart variables added on the environment's document manager.
            _runManager = new FeatureTrackRunManager(this);
            environment.Document.Manager.MasterSmartVariableAdded += OnSmartVariableCreated;
        }

        /// <summary>
        /// Pastes below the last selected block. SelectedBlocks must hold at least one block,
        /// because Last() throws InvalidOperationException on an empty sequence.
        /// </summary>
        private void PasteBelowOnExecute(object sender, UICommandEventArgs e)
        {
            // The active view's projection is saved here and written back after the command, so
            // undoing and executing leaves the camera where it was.
            var xxx = InteractionWindow.ActiveWindow.ActiveView.Projection;
            PasteBelowCommand.UndoAndExecute(SelectedBlocks.Last(), this);
            InteractionWindow.ActiveWindow.ActiveView.Projection = xxx;
            // Only when the journal's feature track version is above 3 does the tool switch back
            // to selection after the paste.
            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 3)
            {
                Session.Current.ScriptingContext.SetSelectionTool();
            }
        }

        /// <summary>
        /// Cuts every selected block in one UndoAndExecute call. It keeps the same projection save
        /// and restore and the same version check as PasteBelowOnExecute.
        /// </summary>
        private void CutOnExecute(object sender, UICommandEventArgs e)
        {
            var xxx = InteractionWindow.ActiveWindow.ActiveView.Projection;
            CutCommand.UndoAndExecute(this.SelectedBlocks, this);
            InteractionWindow.ActiveWindow.ActiveView.Projection = xxx;
            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 3)
            {
                Session.Current.ScriptingContext.SetSelectionTool();
            }
        }

        /// <summary>
        /// Acts only when the proposed close is for this manager's own document. Before the close
        /// it activates the last block of the forward-flattened chain. The cancel status is left
        /// untouched.
        /// </summary>
        private void InstanceOnDocumentCloseProposed(object sender, SubjectEventArgs<IDocument> args, CancelStatus status)
        {
            if (Document == null || args.Subject != Document)
            {
                return;
            }

            // LastOrDefault gives null when the flattened chain is empty, and that value goes to
            // ActivateBlock as it is.
            var blockViewModel = StartBlock.GetForwardFlattened(true, false, true).LastOrDefault();
            ActivateBlock(blockViewModel);
        }

        /// <summary>
        /// Initializes the feature track manager.
        /// </summary>
        /// <param name="replayBlocks">
        /// The replay blocks.
        /// </param>
        /// <param name="parameterBlocks">
        /// The parameter blocks.
        /// </param>
        /// <param name="onDocumentOpen">Flag if the history opens automatically on doc open</param>
        public void Initialize(ObservableCollection<IFeatureTrackBlockViewModel> replayBlocks, ObservableCollection<IFeatureTrackBlockViewModel> parameterBlocks, bool onDocumentOpen)
        {
            // The caller's collections are taken over and cleared, so any entries they held before
            // are dropped.
            this.ParameterViews = parameterBlocks;
            this.ParameterViews.Clear();
            this.BlockViews = replayBlocks;
            this.BlockViews.Clear();

            IFeatureTrackBlockViewBase viewModel;
            IBlockBase blockBase;
            // BlockViews starts with the start block followed by its drop zone.
            Context.BlockFactory.TryCreateStartBlock(out viewModel, out blockBase, false);
            StartBlock = viewModel as IFeatureTrackBlockViewModel;
            BlockViews.Add(StartBlock);
            BlockViews.Add(StartBlock.DropZone);

            Context.BlockFactory.TryCreateParameterStartBlock(out viewModel, out blockBase);
            StartParameter = viewModel as IFeatureTrackBlockViewModel;
            // The parameter list gets only the drop zone of the parameter start block. If the cast
            // fails, the null-conditional adds null.
            this.ParameterViews.Add((viewModel as IFeatureTrackBlockViewModel)?.DropZone);

            // The initial file state is saved only when the history is not being opened together
            // with the document.
            FileManager = new FeatureTrackFileManager(this);
            if(!onDocumentOpen)
                FileManager.SaveInitial();
            // These subscriptions are made on every call, so calling Initialize twice attaches
            // each handler twice.
            ScriptRecordManager.Instance.RecordComplete += OnRecordComplete;
            Session.Current.BeforeExecuteCommand += CurrentOnBeforeExecuteCommand;

            Session.Current.CommandPlayCompleted += CurrentOnCommandPlayCompleted;

            // Once the document finishes, the start block gets an OnRunComplete call with two
            // empty undo steps. It then records the active window's section plane, section mode
            // and current part moniker as its start state, if it implements IStartBlockViewModel.
            Document.WhenCompleted(d =>
            {
                ((IFeatureTrackUpdateable)StartBlock)?.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);

                var state = new ReplayDocState(((IHasPlane)((IHasSectionSiteReadOnly)InteractionWindow.ActiveWindow).SectionPlane)?.Plane,
                    InteractionWindow.ActiveWindow.SectionMode, InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart.Moniker);

                var startBlock = StartBlock as IStartBlockViewModel;
                if (startBlock == null) return;
                startBlock.StartState = state;

            });


        }

        /// <summary>
        /// Runs before each session command and gives every command a fresh error set.
        /// </summary>
        private void CurrentOnBeforeExecuteCommand(object sender, EventArgs e)
        {
            if (ApplicationHelper.Instance.IsDisco)
                _currentErrors = new HashSet<StatusInformationItem>();
        }

        /// <summary>
        /// Gets the last applied block, or the start block if none is applied.
        /// </summary>
        public IFeatureTrackBlockViewModel LatestAppliedBlock => BlockViews.LastOrDefault(b => (b.State == UndoState.Redo || b.State == UndoState.RegenerationRequired) && !(b is IFeatureTrackDropZoneBlockViewModel)) ?? StartBlock;

        /// <summary>
        /// True only while a debugging block is held.
        /// </summary>
        public bool IsDebugging()
        {
            return _debuggingBlock != null;
        }

        public bool SimStateChanged { get; set; }

        public IFeatureTrackEnvironment ScriptEnvironment { get; }

        /// <summary>
        /// Gets the overall state of the history.
        /// </summary>
        public FeatureTrackState State
        {
            // Refreshes first. An active sketch always counts as Error. After that, the first
            // flagged block in forward order decides the result: for blocks A fine, B needing
            // regeneration and C with an error, B comes first, so the result is UpdateRequired.
            get
            {
                Refresh(false);
                if (IsSketching)
                    return FeatureTrackState.Error;

                foreach (var block in StartBlock.GetForwardFlattened(true, false, true))
                {
                    if (block.HasError)
                        return FeatureTrackState.Error;
                    if (block.RegenerateRequired)
                        return FeatureTrackState.UpdateRequired;
                }

                return FeatureTrackState.UpToDate;
            }
        }

        /// <summary>
        /// Only sets the flags. The removal itself happens in DoCleanUpParametersAndGroups.
        /// </summary>
        public void CleanUpParametersAndGroups()
        {
            _parameterCleanupRequired = true;
            _groupCleanupRequired = true;
        }

        /// <summary>
        /// Sets only the group flag, so parameters are kept in the next cleanup.
        /// </summary>
        public void CleanUpGroups()
        {
            _groupCleanupRequired = true;
        }

        /// <summary>
        /// Collects unused parameters, if asked, and empty groups, then removes them all with one
        /// RemoveBlockCommand. Nothing is applied when no block qualifies.
        /// </summary>
        private void DoCleanUpParametersAndGroups(bool parameters)
        {
            var blocksToRemove = new List<IFeatureTrackBlockViewModel>();
            if (parameters)
            {
                // Imported parameters are skipped and never removed.
                foreach (var parameter in StartParameter.GetForwardFlattened(true, false, false).OfType<IFeatureTrackUpdateable>())
                {
                    var parameterBlock = parameter as IFeatureTrackParameterBlockViewModel;
                    if (parameterBlock != null && parameterBlock.ImportedParameter != null)
                        continue;

                    // A parameter counts as used as soon as one moniker from its dependency walk
                    // resolves to an object other than the parameter's own block.
                    var dependents = Context.BlockDependencyTracker.WalkUp(((IFeatureTrackObject)parameter.Block).Moniker);
                    var isUsed = false;
                    foreach (var moniker in dependents)
                    {
                        IFeatureTrackObject resolved;
                        // The cast to object makes this a reference comparison against the
                        // parameter's block.
                        if (moniker.TryResolve(Context, out resolved) && (object)resolved != parameter.Block)
                        {
                            isUsed = true;
                            break;
                        }
                    }

                    if (!isUsed)
                        blocksToRemove.Add(parameter as IFeatureTrackBlockViewModel);
                }
            }

            // Groups with no OblaLio block children are removed, except simulation groups,
            // which are kept even when empty.
            foreach (var group in StartBlock.GetForwardFlattened(false, false, false).OfType<IFeatureTrackGroupBlockViewModel>())
            {
                if (!group.Children.OfType<IOblaLioFeatureTrackBlockViewModel>().Any() && !(group is IFeatureTrackSimulationBlockViewModel))
                    blocksToRemove.Add((IFeatureTrackBlockViewModel)group);
            }

            if (!blocksToRemove.Any())
                return;

            // One RemoveBlockCommand covers every collected block, so the removal is a single
            // step.
            var removeCommand = new RemoveBlockCommand(blocksToRemove, this, Context, false, null, false);
            removeCommand.Apply();
        }

        /// <summary>
        /// Runs on the main thread. If the start block is not loaded and forceLoad is false, it
        /// returns true at once. With forceLoad it loads the start block, and if that block does
        /// not reach Redo, it restores simulation state and returns false.
        /// </summary>
        public bool RunToEnd(bool forceLoad = false)
        {
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {

                if (StartBlock.Loaded == false)
                {
                    if (forceLoad)
                    {
                        LoadStart();
                        if (StartBlock.State != UndoState.Redo)
                        {
                            if (StartBlock.GetForwardFlattened(true, false, false).Any(b => b is IFeatureTrackSimulationBlockViewModel))
                            {
                                // The regenerating flag is set only around RestoreState, and it is
                                // put back in finally so it reverts even if the restore throws.
                                var oldRegenVal = Session.Current.ScriptingContext.IsFeatureTrackRegenerating;
                                try
                                {
                                    Session.Current.ScriptingContext.IsFeatureTrackRegenerating = true;
                                    ScriptAPIContextManager.HistoryTrackContextProxy?.RestoreState(ScriptEnvironment.HistoryTrackLocationManager.RestoreState(), false);
                                }
                                finally
                                {
                                    Session.Current.ScriptingContext.IsFeatureTrackRegenerating = oldRegenVal;
                                }

                            }

                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }

                // Stops at the first block that needs regeneration, since replay will rebuild it
                // and those after it. An error found before such a block makes the run fail.
                foreach (var block in StartBlock.GetForwardFlattened(true, false, true))
                {
                    if (block.RegenerateRequired)
                        break;
                    if (block.HasError)
                        return false;

                }

                // An empty flattened chain yields null and a false result.
                var latestAppliedBlock = StartBlock.GetForwardFlattened(true, false, true).LastOrDefault();
                if (latestAppliedBlock == null)
                {
                    return false;
                }

                // Activating the last block replays up to the end. Success means that block
                // finished in the Redo state.
                ActivateBlock(latestAppliedBlock);

                var result = latestAppliedBlock.State == UndoState.Redo;

                if (result)
                {
                    // On success the update parameter command is told it ran from the API, if one
                    // is set.
                    Session.Current.ScriptingContext.UpdateParameterCommand?.OnExecuteFromTheApi();
                }

                if (!result)
                {
                    // On failure, the location manager's saved state is restored only when the
                    // chain holds a simulation block.
                    if (StartBlock.GetForwardFlattened(true, false, false).Any(b => b is IFeatureTrackSimulationBlockViewModel))
                    {
                        var oldRegenVal = Session.Current.ScriptingContext.IsFeatureTrackRegenerating;
                        try
                        {
                            Session.Current.ScriptingContext.IsFeatureTrackRegenerating = true;
                            ScriptAPIContextManager.HistoryTrackContextProxy?.RestoreState(ScriptEnvironment.HistoryTrackLocationManager.RestoreState(), false);
                        }
                        finally
                        {
                            Session.Current.ScriptingContext.IsFeatureTrackRegenerating = oldRegenVal;
                        }
                    }
                }

                return result;
            });
        }
 
        /// <summary>
        /// Gets blocks selected in the parameter view.
        /// </summary>
        public IList<IFeatureTrackBlockViewModel> SelectedParameters => StartParameter.GetForwardFlattened(false, false, false).Where(b => b.Selected).ToList();

        /// <summary>
        /// Occurs when block script is edited directly.
        /// </summary>
        public event EventHandler<EventArgs> BlockScriptEdited;

        /// <summary>
        /// Gets the active block.
        /// </summary>
        /// <returns>
        /// The <see cref="IFeatureTrackBlockViewModel"/>.
        /// </returns>
        public IFeatureTrackBlockViewModel ActiveBlock
        {
            // Refreshes each block as it walks. It returns the block just before the first one in
            // RegenerationRequired, so for Start, A and B with B needing regeneration the result
            // is A. It returns StartBlock when the first block needs regeneration or the chain is
            // empty.
            get
            {
                var lastBlock = StartBlock;
                foreach (var block in StartBlock.GetForwardFlattened(true, false, false))
                {
                    block.Refresh(false);
                    if (block.State == UndoState.RegenerationRequired)
                        return lastBlock;
                    lastBlock = block;
                }

                return lastBlock;
            }
        }

        /// <summary>
        /// Both explicit interface lists return the underlying Block of each updateable view model,
        /// taken from the block chain and the parameter chain.
        /// </summary>
        IList<IBlockBase> IFeatureTrackCommandManager.Blocks => this.StartBlock.GetForwardFlattened(false, false, false).OfType<IFeatureTrackUpdateable>().Select(v => v.Block).ToList();

        IList<IBlockBase> IFeatureTrackCommandManager.Parameters => this.StartParameter.GetForwardFlattened(false, false, false).OfType<IFeatureTrackUpdateable>().Select(v => v.Block).ToList();

        /// <summary>
        /// Both collections are the caller's instances, assigned in Initialize.
        /// </summary>
        public ObservableCollection<IFeatureTrackBlockViewModel> BlockViews { get; private set; }
        public ObservableCollection<IFeatureTrackBlockViewModel> ParameterViews { get; private set; }

        /// <summary>
        /// Gets or sets the version map.
        /// </summary>
        public Dictionary<Guid, Guid> VersionMap
        {
            get
            {
                return _versionMap;
            }
            // The new map is also passed to the document when it implements IReplayDocument. The
            // getter returns the same dictionary instance that was set.
            set
            {
                _versionMap = value;
                var replayDocument = Document as IReplayDocument;
                replayDocument?.SetVersionMap(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether open sketch.
        /// </summary>
        public bool OpeningSketch { get; set; }
        /// <summary>
        /// Read through ScriptEnvironment on every access rather than stored.
        /// </summary>
        public IFeatureTrackBlockContext Context => ScriptEnvironment.FeatureTrackContext;

        /// <summary>
        /// Gets or sets the active sketch block.
        /// </summary>
        public IFeatureTrackSketchBlockViewModel ActiveSketchBlock { get; set; }
        /// <summary>
        /// Assigned in the constructor, where the document is also marked as feature-track enabled.
        /// </summary>
        public IDocument Document { get; set; }

        /// <summary>
        /// Gets the file loading.
        /// </summary>
        public Flag FileLoading { get; }

        /// <summary>
        /// Gets the file manager.
        /// </summary>
        public IFeatureTrackFileManager FileManager { get; private set; }
    }
}
