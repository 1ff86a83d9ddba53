/*
 * Keeps a document's feature-track panel in step with its block chains. Two observable lists, one
 * for replay blocks and one for parameters, mirror the linked chains that start at StartBlock and
 * StartParameter, and the same class handles selection, context menus and block commands. While a
 * command runs, RecordScript stores its scripter and CommitUndoSteps stores its undo steps.
 * OnRecordComplete then turns that pending pair into a new block, an empty command or a rollback,
 * and clears it. Sketch sessions collect their scripts in SketchRecordData, and EndSketch turns
 * them into a sketch block. Debugging runs from StartScriptDebug to EndScriptDebug, with
 * _debuggingBlock shared between them. Initialize must run first, because it creates the view
 * lists, the start blocks and the file manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using DevComponents.DotNetBar;
using InterpreterContracts.Exceptions;
using InterpreterContracts.Interpreter;
using InterpreterContracts.Results;
using PythonDerivationContracts.Expressions;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting.Managers;
using OblaLio.Scripting.Replay.Commands;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.ViewModels;
using OblaLio.ViewModels.Script;
using OblaLio.UserInterface;
using TypeDerivationContracts;
using Task = OblaLio.Task;
using InsertBlockCommand = OblaLio.Scripting.Replay.Commands.InsertBlockCommand;

namespace OblaLio.Scripting
{
    /// <summary>
    /// One instance serves several manager interfaces over the same state. The explicit interface
    /// members below expose the underlying blocks rather than their view models.
    /// </summary>
    public class FeatureTrackManager : Disposable, IOblaLioFeatureTrackManger, IFeatureTrackManager,
        IFeatureTrackCommandManager, IFeatureTrackBlockManager, IFeatureTrackParameterManager
    {
        /// <summary>
        /// Context-menu commands. BuildContextMenu wraps them in CommandViewModel entries. Most of
        /// them route their Execute handlers to the Activate, Regenerate, Load, Suppress and Delete
        /// style methods below, and Dispose detaches those handlers.
        /// </summary>
        private readonly UICommand _activateCommand;
        /// <summary>
        /// Shift-click anchor for the block list; _parameterSelection plays the same role for the
        /// parameter list. Select chooses between them by the item's type.
        /// </summary>
        private readonly SelectionData _blockSelection;
        private readonly UICommand _copyCommand;
        private readonly UICommand _deleteCommand;
        private readonly UICommand _insertCustom;
        /// <summary>
        /// Suffix added to cloned command names in GetInstancedCommand, so each manager registers
        /// its own command objects.
        /// </summary>
        private readonly int _instanceId;
        private readonly UICommand _loadCommand;
        private readonly UICommand _mergeCommand;
        private readonly SelectionData _parameterSelection;
        private readonly UICommand _pasteCommand;
        private readonly UICommand _rebaseCommand;
        private readonly UICommand _regenerateCommand;
        private readonly UICommand _suppressCommand;
        private readonly UICommand _unSuppressCommand;
        private readonly UICommand _updateFromCAD;

        /// <summary>
        /// Set by Select when a plain mouse press lands on an item that is already selected.
        /// OnMouseUp then deselects everything else, so pressing inside a multi-selection keeps it
        /// until the button is released.
        /// </summary>
        private IFeatureTrackBlockViewModel _clearOthersSelectionOnMouseUp;
        /// <summary>
        /// Pending state for the command in progress. RecordScript fills _currentScripter and
        /// CommitUndoSteps fills _currentStep and _currentTemp; OnRecordComplete reads and clears
        /// all three. Which of them are set decides whether a block is created, an empty command is
        /// run or the change is undone.
        /// </summary>
        private IScripter _currentScripter;
        /// <summary>
        /// Set by TryCreateBlock around RunBlock. OnRecordComplete moves it into _currentScripter
        /// when an undo step was committed, and TryCreateBlock takes the field having been cleared
        /// as success.
        /// </summary>
        private IScripter _tempScripter;
        private IFeatureTrackUndoStep _currentStep;
        private IFeatureTrackUndoStep _currentTemp;
        /// <summary>
        /// Non-null while a script block is being debugged. StartScriptDebug sets it, and
        /// EndScriptDebug or CommitUndoSteps clear it.
        /// </summary>
        private IScriptBlock _debuggingBlock;
        private bool _isManagerActive;
        /// <summary>
        /// Created lazily by RunManager. SetRunFrom, LoadAndRun, StartScriptDebug and Regenerate
        /// read this field directly, so they rely on RunManager having been read before them.
        /// </summary>
        private IOblaLioReplayRunManager _runManager;
        /// <summary>
        /// Script text collected by RecordSketch during one sketch session. EndSketch takes it and
        /// clears it, so the next session starts empty.
        /// </summary>
        private SketchRecordData _sketchData;
        /// <summary>
        /// Sketch undo steps handed over by CommitEndingSketchStep. EndSketch iterates them, and
        /// OnRecordComplete sets the field back to null after it has used them.
        /// </summary>
        private IList<IFeatureTrackSketchUndoStep> _sketchingCommands;
        /// <summary>
        /// Object tracker started when a sketch step first arrives. EndSketch passes it to the
        /// sketch block command and then clears it; if none exists, a fresh tracker is passed
        /// instead.
        /// </summary>
        private IScriptObjectTracker<IEvaluation> _sketchState;

        /// <summary>
        /// Both view lists are cleared and reseeded here. BlockViews gets StartBlock followed by
        /// its drop zone. ParameterViews gets only the parameter start's drop zone, because
        /// RefreshParameters keeps that zone at index 0 and compares block and zone pairs from
        /// index 1.
        /// </summary>
        public void Initialize(ObservableCollection<IFeatureTrackBlockViewModel> replayBlocks,
            ObservableCollection<IFeatureTrackBlockViewModel> parameterBlocks, bool onDocumentOpen)
        {
            ParameterViews = parameterBlocks;
            ParameterViews.Clear();
            BlockViews = replayBlocks;
            BlockViews.Clear();
            // BlockViews holds pairs: each block followed by its own drop zone. Refresh and
            // LastDropZone depend on that layout.
            Context.BlockFactory.TryCreateStartBlock(out IFeatureTrackBlockViewBase startObject, out IBlockBase _);
            StartBlock = startObject as IFeatureTrackBlockViewModel;
            BlockViews.Add(StartBlock);
            BlockViews.Add((IFeatureTrackBlockViewModel)StartBlock.DropZone);
            Context.BlockFactory.TryCreateParameterStartBlock(out startObject, out IBlockBase rtn);
            StartParameter = startObject as IFeatureTrackBlockViewModel;
            ParameterViews.Add((IFeatureTrackBlockViewModel)(startObject as IFeatureTrackBlockViewModel)?.DropZone);

            FileManager = new FeatureTrackFileManager(this);

            // Only a fresh start saves the current state as the initial file. LoadAndRun and
            // UpdateCAD later reload that file through LoadInitialFile.
            if (!onDocumentOpen)
            {
                FileManager.SaveInitial();
            }

            // Subscribes to command completion. The IsManagerActive setter removes this handler
            // and adds it back, so switching the manager on does not stack subscriptions.
            ScriptRecordManager.Instance.RecordComplete += OnRecordComplete;

            // Deferred until the document has finished loading. The start block is marked as
            // run-complete with empty undo steps, the active window's section toggle is hooked,
            // and the section plane, section mode and current part moniker become the start
            // block's StartState.
            this.Document.WhenCompleted(d =>
            {
                (StartBlock as FeatureTrackStartBlockViewModel)?.OnRunComplete(new EmptyFeatureTrackUndoStep(true),
                    new EmptyFeatureTrackUndoStep(true), true);
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window is IHasSectionSiteReadOnly hascontext) hascontext.ShowSectionChanged += ActiveWindowOnSectionModeChanged;
                ReplayDocState docState = new ReplayDocState(InteractionWindow.ActiveWindow.SectionPlane?.Plane,
                    InteractionWindow.ActiveWindow.SectionMode,
                    InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart.Moniker);
                if (StartBlock is IStartBlockViewModel start)
                {
                    start.StartState = docState;
                }
            });
        }

        /// <summary>
        /// Scans the flat view list from the end for the last block that is Active or Mixed and is
        /// not a drop zone. It falls back to StartBlock when nothing matches.
        /// </summary>
        public IFeatureTrackBlockViewModel LatestAppliedBlock
        {
            get
            {
                return BlockViews.LastOrDefault(b =>
                           (b.State == UndoState.Active || b.State == UndoState.Mixed) &&
                           !(b is IFeatureTrackDropZoneBlockViewModel)) ??
                       StartBlock;
            }
        }

        public IFeatureTrackEnvironment ScriptEnvironment { get; }

        /// <summary>
        /// Walks the parameter chain from StartParameter rather than ParameterViews, and keeps the
        /// entries whose Selected flag is set.
        /// </summary>
        public IList<IFeatureTrackBlockViewModel> SelectedParameters =>
            StartParameter.GetForwardFlattened().Where(b => b.Selected).ToList();

        public event EventHandler<EventArgs> BlockScriptEdited;

        /// <summary>
        /// Refreshes each block in chain order before reading its State, and returns the block just
        /// before the first Mixed one. With no Mixed block, the last block is returned. For
        /// example, the chain Start, A Active, B Mixed, C Mixed gives A.
        /// </summary>
        public IFeatureTrackBlockViewModel ActiveBlock
        {
            get
            {
                IFeatureTrackBlockViewModel lastgood = StartBlock;
                foreach (var block in StartBlock.GetForwardFlattened(true))
                {
                    block.Refresh(false);
                    if (block.State == UndoState.Mixed)
                    {
                        return lastgood;
                    }

                    lastgood = block;
                }

                return lastgood;
            }
        }

        /// <summary>
        /// Only view models that implement IFeatureTrackUpdateable contribute; the others are
        /// filtered out by OfType before their Block is taken.
        /// </summary>
        IList<IBlockBase> IFeatureTrackCommandManager.Blocks => StartBlock.GetForwardFlattened()
            .OfType<IFeatureTrackUpdateable>().Select(v => v.Block).ToList();

        IList<IBlockBase> IFeatureTrackCommandManager.Parameters => StartParameter.GetForwardFlattened()
            .OfType<IFeatureTrackUpdateable>().Select(v => v.Block).ToList();


        public ObservableCollection<IFeatureTrackBlockViewModel> BlockViews { get; private set; }

        public ObservableCollection<IFeatureTrackBlockViewModel> ParameterViews { get; private set; }

        public IFeatureTrackBlockContext Context => ScriptEnvironment.FeatureTrackContext;

        public IFeatureTrackSketchBlockViewModel ActiveSketchBlock { get; set; }

        public IDocument Document { get; set; }

        public Flag FileLoading { get; }

        public IFeatureTrackFileManager FileManager { get; private set; }


        /// <summary>
        /// Rolls the model back to the block just before the edited one, checks that the rollback
        /// left a clean state, and then starts a ReplaySelectionTool for the parameter. The edited
        /// block becomes the only selected block.
        /// </summary>
        public void OpenSelectionTool(IScriptParameter parameter, IBlockBase block)
        {
            if (block == null) return;
            IFeatureTrackBlockViewModel viewModel = block.ScriptMoniker.GetBlockMoniker().Resolve(Context) as IFeatureTrackBlockViewModel;
            if (viewModel == null) return;

            // Captured before the rollback below moves the active point, so the tool receives the
            // block that was active on entry.
            IFeatureTrackBlockViewModel editingBlock = ActiveBlock;

            // The rollback target. Without a previous block there is nothing to activate, and the
            // edit is abandoned silently.
            IFeatureTrackBlockViewModel lastgood = viewModel.GetPreviousBlockFlattened(true);
            if (lastgood == null)
            {
                return;
            }

            // Rolls back with all three flags false, unlike the UI path in ActivateBlock. The
            // lists and lastgood are refreshed afterwards so the state checks below see the
            // result.
            ActivateBlockCommand.ExecuteCommand(lastgood, this, false, false, false);
            Refresh();
            lastgood.Refresh();

            // Blocks that are not variable blocks need a clean rollback: the target must now be
            // Mixed, and lastgood must be Active with no regeneration pending. Otherwise an error
            // status is shown and no tool starts. Variable blocks skip this check.
            if (!viewModel.IsVariableBlock)
            {
                if (viewModel.State != UndoState.Mixed || (lastgood.RegenerateRequired || lastgood.State != UndoState.Active))
                {
                    ApplicationManager.Application.ReportStatus("Unable to edit block in current state",
                        StatusMessageType.Error);
                    return;
                }
            }

            // The block's smart variable bindings are dropped before the selection tool is set.
            block.UnbindSmartVariables();

            ReplaySelectionTool tool = new ReplaySelectionTool(InteractionWindow.ActiveWindow, parameter, editingBlock,
                Context);

            SetToolCommand.Execute(InteractionWindow.ActiveWindow, tool);
            // Clears the current block selection, then selects the edited block with fromMouse
            // false, so no deferred OnMouseUp narrowing is armed.
            foreach (IFeatureTrackBlockViewModel selected in SelectedBlocks)
            {
                selected.Selected = false;
            }

            Select(viewModel, false, false, false);
        }

        /// <summary>
        /// Collects blocks around startBlock in chain order: first those before it, then startBlock
        /// itself, then those after it. Each group is filtered by the type name when one is given,
        /// and only IOblaLio view models whose Block matches can pass that filter.
        /// </summary>
        public IList<IFeatureTrackBlockViewBase> GetBlocks(IFeatureTrackBlockViewBase startBlock, string type,
            bool includePrevious, bool includeSelf, bool includeNext, bool expressionsOnly)
        {
            List<IFeatureTrackBlockViewBase> rtn = new List<IFeatureTrackBlockViewBase>();
            if (includePrevious)
            {
                foreach (IFeatureTrackBlockViewModel block in StartBlock.GetForwardFlattened())
                {
                    if (block == startBlock)
                    {
                        // The walk stops at startBlock. If startBlock is never yielded, every
                        // block in the chain is taken as previous.
                        break;
                    }

                    if (type != null && !(block is IOblaLioFeatureTrackBlockViewModel oblaLioBlock &&
                                          oblaLioBlock.Block.IsOfType(type)))
                    {
                        continue;
                    }

                    rtn.Add(block as IFeatureTrackBlockViewBase);
                }
            }

            if (includeSelf && (type == null || (startBlock is IOblaLioFeatureTrackBlockViewModel selfBlock &&
                                                 selfBlock.Block.IsOfType(type))))
            {
                rtn.Add(startBlock);
            }

            if (includeNext)
            {
                // found starts true when startBlock is the chain's start, so every yielded block
                // counts as following it. Otherwise the entries up to and including startBlock are
                // skipped.
                bool found = startBlock == StartBlock;
                foreach (IFeatureTrackBlockViewModel block in StartBlock.GetForwardFlattened())
                {
                    if (!found)
                    {
                        found = block == startBlock;
                        continue;
                    }

                    if (type != null && !(block is IOblaLioFeatureTrackBlockViewModel oblaLioBlock &&
                                          oblaLioBlock.Block.IsOfType(type)))
                    {
                        continue;
                    }

                    rtn.Add(block as IFeatureTrackBlockViewBase);
                }
            }

            if (expressionsOnly)
            {
                // Applied last, so it also removes startBlock when includeSelf added it and its
                // Block is not an expression block.
                rtn = rtn.Where(b => b.Block is IExpressionBlock).ToList();
            }

            return rtn;
        }

        public bool FromTester { get; set; }

        /// <summary>
        /// Enabled parameter view models form the editable set. ReadonlyReplayParameters below
        /// returns the disabled ones, so together the two split ParameterViews by IsEnabled.
        /// </summary>
        public ICollection<IBlockBase> ReplayParameters
        {
            get
            {
                return ParameterViews.OfType<FeatureTrackParameterBlockViewModel>()
                    .Where(p => p.IsEnabled)
                    .Select(p => p.Block)
                    .ToList();
            }
        }

        public ICollection<IBlockBase> ReadonlyReplayParameters
        {
            get
            {
                return ParameterViews.OfType<FeatureTrackParameterBlockViewModel>()
                    .Where(p => !p.IsEnabled)
                    .Select(p => p.Block)
                    .ToList();
            }
        }

        public bool IsManagerActive
        {
            get { return _isManagerActive; }
            // Unsubscribes unconditionally before subscribing again, so repeated true assignments
            // leave exactly one handler. The undo manager is pointed at this manager when active
            // and at null when inactive.
            set
            {
                _isManagerActive = value;
                ScriptRecordManager.Instance.RecordComplete -= OnRecordComplete;
                if (value)
                {
                    ScriptRecordManager.Instance.RecordComplete += OnRecordComplete;
                }

                UndoManagerBase.Instance.SetFeatureTrackManager(value ? this : null, Document);
            }
        }

        /// <summary>
        /// Because of the pair layout, the last entry is the last block's drop zone.
        /// </summary>
        public IFeatureTrackBlockViewModel LastDropZone => BlockViews.Last();

        public IScriptReplayRunManager RunManager
        {
            // Created on first read. Code that uses _runManager directly needs this getter to have
            // run before it.
            get { return _runManager ?? (_runManager = new FeatureTrackRunManager(this)); }
        }

        public IList<IFeatureTrackBlockViewModel> SelectedBlocks =>
            StartBlock.GetForwardFlattened(includeSelf: true).Where(b => b.Selected).ToList();

        public IFeatureTrackBlockViewModel StartBlock { get; set; }

        public IFeatureTrackBlockViewModel StartParameter { get; set; }

        public int SmartVariableVersion => ScriptEnvironment.SmartVariableVersion;

        public bool IsRunning => _runManager?.IsRunning ?? false;

        /// <summary>
        /// Requires both the super-sketcher license and an active window that is showing its
        /// section. BuildContextMenu and OnRecordComplete use it to hold back their normal work
        /// during sketching.
        /// </summary>
        public bool IsSketching => License.Instance.IsSuperSketcherEnabled && (InteractionWindow.ActiveWindow?.ShowSection ?? false);

        /// <summary>
        /// Delete is the only entry offered. The shared delete command's Tag is set to Parameter,
        /// and Delete reads the Tag to choose which list to act on, so whichever menu was built
        /// last decides.
        /// </summary>
        public ICollection BuildParameterContextMenu()
        {
            var selected = GetSelectedOrPreview(StartParameter);
            var menu = new ArrayList();
            if (selected.Any())
            {
                menu.Add(CommandViewModel.Create(_deleteCommand));
                _deleteCommand.Tag = ReplayPanelType.Parameter;
            }

            return menu;
        }

        /// <summary>
        /// Builds the block menu from the selection, or from previewing blocks via
        /// GetSelectedOrPreview. An empty collection comes back when nothing is selected, when any
        /// selected block sits inside a sketch, or while sketching. When any selected block is
        /// unloaded, Load is the only entry.
        /// </summary>
        public ICollection BuildContextMenu()
        {
            var selected = GetSelectedOrPreview(StartBlock);
            if (!selected.Any() || selected.Any(b => b?.Parent is IFeatureTrackSketchBlockViewModel))
            {
                return new ObservableCollection<ICommandViewModel>();
            }

            var menu = new ArrayList();
            if (IsSketching)
            {
                return menu;
            }

            if (selected.Any(b => !b.Loaded))
            {
                menu.Add(CommandViewModel.Create(_loadCommand));
                return menu;
            }

            var firstGroup = new ArrayList();
            var secondGroup = new ArrayList();
            var thirdGroup = new ArrayList();
            var first = selected.First();
            // Activate and the regenerate entries are offered only for a single selection.
            // Activate appears unless the block is suppressed. An Active start block offers
            // update-from-CAD, and any other Active block offers regenerate.
            if (selected.Count == 1)
            {
                if (first.State != UndoState.Disabled)
                {
                    menu.Add(CommandViewModel.Create(_activateCommand));
                }
                if (first.State == UndoState.Active)
                {
                    menu.Add(CommandViewModel.Create(first is IStartBlockViewModel ? _updateFromCAD : _regenerateCommand));
                }
            }

            if (selected.Any())
            {
                menu.Add(CommandViewModel.Create(_deleteCommand));
                _deleteCommand.Tag = ReplayPanelType.Block;
            }

            // Suppress appears only when no selected block is the start block or already
            // suppressed, and unsuppress only when every selected block is suppressed. A mixed
            // selection offers neither.
            if (selected.All(b => b != StartBlock && b.State != UndoState.Disabled))
            {
                secondGroup.Add(CommandViewModel.Create(_suppressCommand));
            }

            if (selected.All(b => b != StartBlock && b.State == UndoState.Disabled))
            {
                secondGroup.Add(CommandViewModel.Create(_unSuppressCommand));
            }

            // Merge needs at least two selected blocks, none of them the start block, all with the
            // same parent. For example, two children of the same group qualify, but a top-level
            // block and a group child do not.
            if (selected.All(b => b != StartBlock) && selected.Count > 1 &&
                selected.All(b => b.Parent == selected.First().Parent))
            {
                thirdGroup.Add(CommandViewModel.Create(_mergeCommand));
            }

            firstGroup.Add(CommandViewModel.Create(_insertCustom));
            // A null separator is added before a group only when the menu already has entries, so
            // the menu never starts with a separator and there are never two in a row.
            if (firstGroup.Count > 0)
            {
                if (menu.Count > 0)
                {
                    menu.Add(null);
                }

                menu.AddRange(firstGroup);
            }

            if (secondGroup.Count > 0)
            {
                if (menu.Count > 0)
                {
                    menu.Add(null);
                }

                menu.AddRange(secondGroup);
            }

            if (thirdGroup.Count > 0)
            {
                if (menu.Count > 0)
                {
                    menu.Add(null);
                }

                menu.AddRange(thirdGroup);
            }

            return menu;
        }

        public void ActivateBlock(IFeatureTrackBlockViewModel block)
        {
            // The UI path passes true for all three flags, unlike the internal rollbacks in
            // OpenSelectionTool and StartScriptDebug.
            ActivateBlockCommand.ExecuteCommand(block, this, true, true, true);
        }

        public bool IsValidScript(string script)
        {
            // Valid means parsing produced a scope and that scope reports no errors. A null error
            // list counts as none.
            var docScope = ScriptEnvironment.ParseScript(script);
            return (docScope != null && ((docScope.GetErrors() == null) || (docScope.GetErrors().Count == 0)));
        }

        public IFeatureTrackBlockViewModel InsertCustomExpression(IFeatureTrackBlockViewModel last,
            string script, bool recordJournal = false)
        {
            // A drop zone stands for its owning block: its drop indicator is hidden and the insert
            // goes after MainItem.
            if (last is IFeatureTrackDropZoneBlockViewModel vm)
            {
                vm.ShowDrop = false;
                last = vm.MainItem;
            }

            if (recordJournal)
            {
                // The journal records the script with the target's JournalId; GetFromIndex
                // resolves such ids back to view models.
                ReplayInsertScriptAction.Instance.Record(script, last.JournalId);
            }

            // The view projection is saved here and restored after the insert and refresh, so
            // inserting a block leaves the camera where it was.
            Matrix projection = InteractionWindow.ActiveWindow.ActiveView.Projection;
            InsertCustomBlockCommand.UndoAndExecute(last, script, this);
            Refresh();
            InteractionWindow.ActiveWindow.ActiveView.Projection = projection;
            // After the insert, the new block is the one that now follows last.
            IFeatureTrackBlockViewModel block = last.NextBlock;
            // Windows messages are pumped for about 100 ms before the options panel opens, and
            // until about 200 ms from the start before the script editor opens. This lets pending
            // UI work run between the steps.
            DateTime t = DateTime.Now;
            while ((DateTime.Now - t).TotalMilliseconds < 100)
                System.Windows.Forms.Application.DoEvents();
            block.ShowOptions = true;
            while ((DateTime.Now - t).TotalMilliseconds < 200)
                System.Windows.Forms.Application.DoEvents();
            block.ScriptOpen = true;
            return block;
        }

        /// <summary>
        /// Receives the undo steps a command produced. While a sketch block is active and a step is
        /// already pending, non-empty steps are merged into that pending step. A step that names a
        /// replay block goes to that block's view, and any other step is stored for
        /// OnRecordComplete.
        /// </summary>
        public void CommitUndoSteps(IFeatureTrackUndoStep temp, IFeatureTrackUndoStep step, string name)
        {
            // Nothing is recorded while a file is loading.
            if (FileLoading) return;
            if (_currentStep != null && ActiveSketchBlock != null)
            {
                if (!(temp is EmptyFeatureTrackUndoStep))
                {
                    _currentStep.Add(temp);
                }

                if (!(step is EmptyFeatureTrackUndoStep))
                {
                    _currentStep.Add(step);
                }

                return;
            }

            if (step.ReplayBlock != null)
            {
                // A step whose replay block does not implement IFeatureTrackUpdateable is dropped.
                if (!(step.ReplayBlock is IFeatureTrackUpdateable view))
                {
                    return;
                }

                // A committed step ends any debug session: the debugged block's view updates, the
                // field is cleared, and then the state change is raised.
                if (_debuggingBlock != null)
                {
                    IOblaLioFeatureTrackBlockViewModel model = ((IScriptBlock)_debuggingBlock).ScriptMoniker
                        .GetBlockMoniker().Resolve(Context) as IOblaLioFeatureTrackBlockViewModel;

                    model?.UpdateAfterRun();
                    _debuggingBlock = null;
                    model?.OnStateChange(true);
                }

                view.OnRunComplete(temp, step, false);
                return;
            }

            _currentStep = step;
            _currentTemp = temp;
        }

        public bool CanCurrentCommandEndSketch()
        {
            // Without a current command the answer is false. Otherwise it is true only when the
            // command is replayable and its executable command is a sketch command initializer.
            if (Session.Current.CurrentCommand == null)
            {
                return false;
            }

            return (Session.Current.CurrentCommand as ICommandReplayable)?.GetExecutableCommand() is
                ISketchCommandInitializer;
        }

        public void SetRunFrom(IBlockBase block, bool undo)
        {
            // Uses the lazily created field directly, so RunManager must have been read before
            // this is called.
            _runManager.SetRunFromBlock(block, undo);
        }

        public ICollection<IBlockBase> GetAllBlocks()
        {
            return StartBlock.GetForwardFlattened(includeSelf: true).OfType<IFeatureTrackUpdateable>()
                .Select(b => b.Block).ToList();
        }

        public ICollection<IBlockBase> GetSelectedBlocks()
        {
            return
                StartBlock.GetForwardFlattened(includeSelf: true).Where(b => b.Selected).OfType<IFeatureTrackUpdateable>()
                    .Select(b => b.Block).ToList();
        }

        public ICollection<IBlockBase> GetSelectedParameters()
        {
            return
                StartParameter.GetForwardFlattened(includeSelf: true)
                    .Where(b => b.Selected)
                    .OfType<IFeatureTrackUpdateable>()
                    .Select(b => b.Block)
                    .ToList();
        }

        /// <summary>
        /// Stored for EndSketch. OnRecordComplete calls EndSketch when the next sketch step arrives
        /// with a sketch scripter.
        /// </summary>
        public void CommitEndingSketchStep(IList<IFeatureTrackSketchUndoStep> sketchSteps)
        {
            _sketchingCommands = sketchSteps;
        }

        /// <summary>
        /// Runs on the main thread. The session is abandoned if no block is being debugged or its
        /// script editor is closed. On success the command ends, and a post-sketch block also ends
        /// the sketch. On error the command aborts and, for a block inside a sketch, the whole
        /// sketch is undone.
        /// </summary>
        public void EndScriptDebug(IScriptResult result)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                IOblaLioFeatureTrackBlockViewModel
                    viewModel = ((IScriptBlock)_debuggingBlock)?.ScriptMoniker?.GetBlockMoniker()
                        ?.Resolve(Context) as IOblaLioFeatureTrackBlockViewModel;
                if (_debuggingBlock == null || viewModel == null || !viewModel.ScriptOpen)
                {
                    _debuggingBlock = null;
                    return;
                }

                if (Session.Current.CurrentCommand == null || Session.Current == null)
                {
                    return;
                }

                // An inner ScriptAbortedException, such as the one thrown by CancelSketch, is not
                // reported as an error. Any other error is wrapped in a new exception that carries
                // the result's message.
                Exception exception = null;
                if (result.HasError)
                {
                    if (!(result.Error.Exception?.InnerException is ScriptAbortedException))
                        exception = new Exception(result.Error.Message);
                }

                _debuggingBlock.EndDebug(exception);
                // EndDebug has run, so the block's Error now reflects this run. The local copy
                // keeps the block after the field is cleared.
                IScriptBlock debuggingBlock = _debuggingBlock;
                _debuggingBlock = null;
                if (string.IsNullOrEmpty(debuggingBlock.Error))
                {
                    viewModel?.UpdateAfterRun();

                    ScriptHelper.ExecuteAllOnMainThread(new Task(() => Session.Current.EndCommand(false)));
                    // Only a sketch's post-sketch block ends sketch mode here. Other blocks stop
                    // after their view has updated.
                    if (!(viewModel.Parent is IFeatureTrackSketchBlockViewModel sketchView) ||
                        sketchView.PostSketchBlock != viewModel) return;
                    if (ActiveSketchBlock != null)
                    {
                        ActiveSketchBlock.InSketch = false;
                    }

                    ActiveSketchBlock = null;
                }
                else
                {
                    ScriptHelper.ExecuteAllOnMainThread(() => Session.Current.AbortCommand(true, false));
                    viewModel?.UpdateAfterRun();
                    // A failing block inside a sketch undoes the sketch. Stored model state is
                    // then cleared for the sketch and every block after it in the chain.
                    if (!(viewModel.Parent is IFeatureTrackSketchBlockViewModel sketchView)) return;
                    (_runManager as IReplayBlockExecutor)?.Undo((IFeatureTrackUpdateable)sketchView, false);
                    for (IFeatureTrackUndoState state = ((IFeatureTrackUpdateable)sketchView).GetUndoState(); state != null;
                        state = state.NextBlock?.GetUndoState())
                    {
                        state.ClearModelState(false);
                    }

                    if (ActiveSketchBlock != null)
                    {
                        ActiveSketchBlock.InSketch = false;
                    }

                    ActiveSketchBlock = null;
                    Refresh();
                }
            }));
        }

        /// <summary>
        /// Refuses an assignment whose target name is already in use. For a single assignment,
        /// GetFreeName returning a different name means the name is taken, so the compile scope is
        /// returned without running anything. Otherwise the script runs under a temporary
        /// ManualScripter named Custom.
        /// </summary>
        public bool TryCreateBlock(string script, out IScriptResult result)
        {
            Namespace.IDocumentScope docScope = ((IInterpreter)ScriptEnvironment.Interpreter).CompileScript(script);
            var ex = docScope.GetExpression(1);
            if (ex is IAssignmentStatement assignment && assignment.Next == null)
            {
                var name = assignment.Names?.FirstOrDefault() ?? assignment.DottedNames?.FirstOrDefault()?.FirstOrDefault();
                if (name != null && Context.BlockTracker.GetFreeName(name) != name)
                {
                    result = new ScriptResult(docScope, null, null);
                    return false;
                }
            }
            _tempScripter = new ManualScripter()
            {
                OverwriteName = true,
                Name = "Custom",
                Script = script
            };
            result = ScriptEnvironment.RunBlock(script, "Custom");
            // A cleared _tempScripter means OnRecordComplete adopted it into a committed undo
            // step, which counts as success. If it is still set, nothing was recorded, so it is
            // discarded and false is returned.
            if (_tempScripter == null)
            {
                return true;
            }

            _tempScripter = null;
            return false;
        }

        /// <summary>
        /// Closes every panel on every block of the main chain. Parameter blocks are left as they
        /// are.
        /// </summary>
        public void CloseAll()
        {
            foreach (IFeatureTrackBlockViewModel block in StartBlock.GetForwardFlattened(includeSelf: true))
            {
                block.ScriptOpen = false;
                block.OutputParametersOpen = false;
                block.ParameterOpen = false;
                block.InfoOpen = false;
            }
        }

        /// <summary>
        /// Returns what a command on seed should act on: the selected items in seed's own chain,
        /// plus seed, in chain order. seed is inserted at the front only when the walk did not
        /// yield it. Block types other than parameter, script or start get an empty list.
        /// </summary>
        public IList<IFeatureTrackBlockViewModel> GetSelected(IFeatureTrackBlockViewModel seed)
        {
            if (OblaLio.ViewModels.Script.ReplayData.FeatureTrackBlockHelper.GetBlockType(seed) ==
                OblaLio.ViewModels.Script.ReplayData.FeatureTrackBlockHelper.BlockType.Parameter)
            {
                List<IFeatureTrackBlockViewModel> selected =
                    StartParameter.GetForwardFlattened().Where(b =>
                        b.Selected || b == seed).ToList();
                if (!selected.Contains(seed))
                {
                    selected.Insert(0, seed);
                }

                return selected;
            }

            if (OblaLio.ViewModels.Script.ReplayData.FeatureTrackBlockHelper.GetBlockType(seed) ==
                OblaLio.ViewModels.Script.ReplayData.FeatureTrackBlockHelper.BlockType.Script ||
                OblaLio.ViewModels.Script.ReplayData.FeatureTrackBlockHelper.GetBlockType(seed) ==
                OblaLio.ViewModels.Script.ReplayData.FeatureTrackBlockHelper.BlockType.Start)
            {
                List<IFeatureTrackBlockViewModel> selected =
                    StartBlock.GetForwardFlattened().Where(b => b.Selected || b == seed).ToList();
                if (!selected.Contains(seed))
                {
                    selected.Insert(0, seed);
                }

                return selected;
            }

            return new List<IFeatureTrackBlockViewModel>();
        }

        /// <summary>
        /// Searches the block chain first and the parameter chain second, so a block wins if both
        /// chains hold the same journal id. Returns null when neither has it.
        /// </summary>
        public IFeatureTrackBlockViewModel GetFromIndex(int index)
        {
            return StartBlock.GetForwardFlattened(includeSelf: true).FirstOrDefault(b => b.JournalId == index) ??
                   StartParameter.GetForwardFlattened(includeSelf: true).FirstOrDefault(b =>
                       b.JournalId == index);
        }

        /// <summary>
        /// Replaces the block list with the deserialized start block and its drop zone; when
        /// refresh is set, Refresh adds the rest. Mixed blocks are marked loaded, and every
        /// updateable block is told deserialization is complete before the factory's OnOpen runs.
        /// </summary>
        public void CompleteDeserialization(IFeatureTrackBlockViewModel block, bool refresh)
        {
            BlockViews.Clear();
            BlockViews.Add(StartBlock = block);
            BlockViews.Add((IFeatureTrackBlockViewModel)StartBlock.DropZone);
            if (refresh)
            {
                Refresh();
            }
            foreach (IFeatureTrackBlockViewModel model in block.GetForwardFlattened(includeSelf: true))
            {
                if (model.State == UndoState.Mixed)
                {
                    model.Loaded = true;
                }
                (model as IOblaLioFeatureTrackBlockViewModel as IFeatureTrackUpdateable)?.SetComplete();
            }
            Context.BlockFactory.OnOpen();
        }

        /// <summary>
        /// Without likeScript, the initial file is reloaded, undo history purged, and everything
        /// regenerated. The result is true if no block after the start is left not Active. With
        /// likeScript, applied blocks are reset to Mixed and their model state dropped, so
        /// RunLikeScript re-executes all of them with undo tracking detached.
        /// </summary>
        public bool LoadAndRun(bool likeScript = false)
        {
            if (likeScript == false)
            {
                FileManager.LoadInitialFile(true, true);
                UndoManagerBase.Instance.Purge(null);
            }
            else
            {
                foreach (IFeatureTrackBlockViewModel model in StartBlock.GetForwardFlattened(includeSelf: true))
                {
                    model.Loaded = true;
                    if (model.State == UndoState.Active && !(model is IStartBlockViewModel))
                    {
                        if (model is IFeatureTrackUpdateable m)
                        {
                            model.State = UndoState.Mixed;
                            m.GetUndoState().ClearModelState(true);
                        }
                    }
                }

                (StartBlock as IFeatureTrackUpdateable)?.OnRunComplete(new EmptyFeatureTrackUndoStep(true),
                    new EmptyFeatureTrackUndoStep(true), true);
                StartBlock.Refresh();
                UndoManagerBase.Instance.SetFeatureTrackManager(null,
                    InteractionWindow.ActiveWindow.Document);
                return _runManager.RunLikeScript();
            }

            // Regeneration targets the last block that is not the start. When the chain holds only
            // the start, there is nothing to run and the result is true.
            IFeatureTrackBlockViewModel end = StartBlock.GetForwardFlattened(true)
                .LastOrDefault(b => !(b is IStartBlockViewModel));
            if (end == null)
            {
                return true;
            }
            _runManager.Regenerate(end as IFeatureTrackUpdateable, true, true, true);
            return StartBlock?.NextBlock?.GetForwardFlattened(true).Any(b => b.State != UndoState.Active) != true;
        }

        /// <summary>
        /// Regenerates up to the start block only; LoadBlocksAndRun returns at once when every
        /// block is already loaded.
        /// </summary>
        public void LoadStart()
        {
            LoadBlocksAndRun(StartBlock);
        }

        /// <summary>
        /// Outside a debug session, the sketch's recorded undo steps are finalized and undone. If
        /// there are none, the method returns and the sketch stays active. Inside a debug session
        /// with a running command, ScriptAbortedException is thrown after the sketch flags are
        /// cleared.
        /// </summary>
        public void CancelSketch(IFeatureTrackSketchBlockViewModel sketchBlock)
        {
            if (_debuggingBlock == null)
            {
                int undoCount = UndoManagerBase.Instance.FeatureTrackFinalizeSketch(Document);
                if (undoCount >= 1)
                {
                    UndoRedoCommandsHelper.Undo(undoCount);
                }
                else
                {
                    return;
                }
            }

            ActiveSketchBlock.InSketch = false;

            ActiveSketchBlock = null;
            if (_debuggingBlock != null)
            {
                if (Session.Current.CurrentCommand != null)
                {
                    throw new ScriptAbortedException();
                }
            }
        }

        /// <summary>
        /// Closes every script editor in both chains and every other block's parameter panel,
        /// leaving only item's parameter panel open. The editor is then told which parameter is
        /// open.
        /// </summary>
        public void OpenParameter(IFeatureTrackBlockViewModel item, IScriptParameter parameter)
        {
            foreach (IFeatureTrackBlockViewModel viewModel in StartBlock.GetForwardFlattened())
            {
                viewModel.ScriptOpen = false;
                if (viewModel == item)
                {
                    continue;
                }

                viewModel.ParameterOpen = false;
            }

            foreach (IFeatureTrackBlockViewModel viewModel in StartParameter.GetForwardFlattened())
            {
                viewModel.ScriptOpen = false;
            }

            FeatureTrackEditorViewModel.Instance.SetOpenParameter(item, parameter);
        }

        public void AcceptScriptChange()
        {
            // Only the manager currently attached to the editor forwards the accept; other
            // managers ignore it.
            if (FeatureTrackEditorViewModel.Instance.FeatureTrackManager != this)
            {
                return;
            }

            FeatureTrackEditorViewModel.Instance.AcceptChange();
        }

        public void OnBlockScriptEdit(string script)
        {
            BlockScriptEdited?.Invoke(this, EventArgs.Empty);
        }

        public void OnWindowChange()
        {
            // Removing the handler and then adding it back leaves a single subscription on the
            // active window, however often this runs for that window.
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window is IHasSectionSiteReadOnly hascontext) hascontext.ShowSectionChanged -= ActiveWindowOnSectionModeChanged;
            if (window is IHasSectionSiteReadOnly hascontext2) hascontext2.ShowSectionChanged += ActiveWindowOnSectionModeChanged;
        }

        public void OnEscape()
        {
            // Escape first aborts a running script. Only when no script is running does it clear
            // the block selection; parameter selections are kept.
            if (ScriptHelper.IsScriptRunning)
            {
                ScriptHelper.RequestAbort();
                return;
            }

            foreach (IFeatureTrackBlockViewModel item in StartBlock.GetForwardFlattened())
            {
                item.Selected = false;
            }
        }

        /// <summary>
        /// After undo or redo, the lists are refreshed and the run manager redoes up to the last
        /// block that still holds a model step. A target inside a sketch is moved out of it, so a
        /// sketch is redone as a whole.
        /// </summary>
        public void OnUndoRedo()
        {
            StartBlock.NextBlock?.OnStateChange(true);
            Refresh();
            IReplayBlockExecutor runner = RunManager as IReplayBlockExecutor;
            IFeatureTrackBlockViewModel editEnd = StartBlock.GetForwardFlattened(true).LastOrDefault(b =>
                ((b as IFeatureTrackUpdateable)?.GetUndoState()?.ModelStep) != null);
            // A target inside a sketch, other than the sketch's post-sketch block, is replaced by
            // the block before the sketch. The loop repeats for sketches nested in sketches.
            while (editEnd?.Parent is IFeatureTrackSketchBlockViewModel sketch && editEnd != sketch.PostSketchBlock)
            {
                editEnd = editEnd.Parent.GetPreviousBlockFlattened(true);
            }

            // When the target lands on a sketch whose post-sketch block has a model step, the
            // post-sketch block becomes the target instead.
            if (editEnd is IFeatureTrackSketchBlockViewModel editSketch)
            {
                if (((IFeatureTrackUpdateable)editSketch.PostSketchBlock).GetUndoState()?.ModelStep != null)
                {
                    editEnd = editSketch.PostSketchBlock;
                }
            }

            runner?.Redo(editEnd as IFeatureTrackUpdateable);
        }

        /// <summary>
        /// Regenerates the whole chain on the main thread after parameter edits. The first block
        /// that is not suppressed and has an error is raised as an exception carrying its message.
        /// Otherwise the result is true when the start has no error and the last block is Active
        /// and loaded, or when there is no last block.
        /// </summary>
        public bool ApplyParameterChanges()
        {
            return ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                StartBlock.OnStateChange(true);
                IFeatureTrackBlockViewModel end = StartBlock.GetForwardFlattened(true).LastOrDefault();
                _runManager?.Regenerate(end as IFeatureTrackUpdateable, true, true, true);
                IFeatureTrackBlockViewModel lastError = StartBlock.GetForwardFlattened(includeSelf: true)
                    .FirstOrDefault(b => b.State != UndoState.Disabled && b.HasError);

                if (lastError != null)
                {
                    throw new Exception(lastError.ErrorMessage);
                }

                return !StartBlock.HasError &&
                       (end == null || (end.State == UndoState.Active && end.Loaded));
            });
        }

        /// <summary>
        /// Counterpart of OpenParameter: closes all parameter panels and every other script editor
        /// in both chains. Only script block view models are registered with the editor as the open
        /// script.
        /// </summary>
        public void OpenScript(IFeatureTrackBlockViewModel item)
        {
            foreach (IFeatureTrackBlockViewModel viewModel in StartBlock.GetForwardFlattened())
            {
                viewModel.ParameterOpen = false;
                if (viewModel == item)
                {
                    continue;
                }

                viewModel.ScriptOpen = false;
            }

            foreach (IFeatureTrackBlockViewModel viewModel in StartParameter.GetForwardFlattened())
            {
                if (viewModel == item)
                {
                    continue;
                }

                viewModel.ScriptOpen = false;
            }

            if (item is IScriptBlockViewModel)
            {
                FeatureTrackEditorViewModel.Instance.SetOpenScript(item);
            }
        }

        public void RecordProgenitors(IProgenitorInfo progenitors, bool clear = false)
        {
            // Progenitor info is sent to ActiveBlock, and dropped when that block does not
            // implement IFeatureTrackUpdateable.
            if (!(ActiveBlock is IFeatureTrackUpdateable updateBlock))
            {
                return;
            }

            updateBlock.RecordProgenitors(progenitors, clear);
        }

        /// <summary>
        /// Holds the scripter of the command in progress for OnRecordComplete, and ignores it while
        /// a file is loading.
        /// </summary>
        public void RecordScript(IScripter scripter)
        {
            if (FileLoading)
            {
                return;
            }

            _currentScripter = scripter;
        }

        /// <summary>
        /// Removes an implicitly created parameter once no block in the main chain depends on it.
        /// User-defined parameters and views that are not parameters are never removed here.
        /// </summary>
        public void RemoveIfUnused(IFeatureTrackBlockViewBase parameter)
        {
            if (!(parameter is IFeatureTrackBlockParameterViewModel featureParam))
            {
                return;
            }

            if (featureParam.UserDefined)
            {
                return;
            }

            IFeatureTrackBlockContext context = ScriptEnvironment.FeatureTrackContext;
            if (StartBlock.GetForwardFlattened()
                .OfType<IFeatureTrackBlockViewBase>()
                .Any(exBlock => context.BlockDependencyTracker.HasDependency(exBlock.Moniker,
                    featureParam.Block.Moniker)))
            {
                return;
            }

            RemoveBlockCommand.UndoThenExecuteCommand(ListHelper.List((IFeatureTrackBlockViewModel)parameter), this);
        }

        /// <summary>
        /// The SketchRecordData is created on the first datum of a sketch session and reused until
        /// EndSketch takes it. RecordDatum skips repeats of the same datum.
        /// </summary>
        public void RecordSketch(object datumObj)
        {
            if (!(datumObj is IDatum datum))
            {
                return;
            }

            if (_sketchData == null)
            {
                _sketchData = new SketchRecordData(this);
            }

            _sketchData.RecordDatum(datum);
        }

        /// <summary>
        /// The parameter start is looked up by view moniker -1. When it resolves, ParameterViews is
        /// reset to that start and its drop zone. Otherwise a new parameter start is created, and
        /// ParameterViews is left unchanged.
        /// </summary>
        public void OnParametersLoaded()
        {
            if (!new FeatureTrackBlockViewMoniker(-1).TryResolve(Context, out IFeatureTrackObject obj) ||
                !((obj as IFeatureTrackBlockViewModel) is { } viewModel))
            {
                Context.BlockFactory.TryCreateParameterStartBlock(out IFeatureTrackBlockViewBase startObject, out IBlockBase _);
                StartParameter = startObject as IFeatureTrackBlockViewModel;
            }
            else
            {
                StartParameter = viewModel;
                ParameterViews.Clear();
                ParameterViews.Add(StartParameter);
                ParameterViews.Add((IFeatureTrackBlockViewModel)StartParameter.DropZone);
            }
        }

        /// <summary>
        /// Runs on the main thread. It does nothing while the undo manager is rolling, unless
        /// forceOnRolling is set, or before a start block exists. It merges the chain into
        /// BlockViews, recomputes indentation, syncs the parameter list and updates the editor's
        /// regenerate flag.
        /// </summary>
        public void Refresh(bool forceOnRolling = false)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                if ((UndoManagerBase.Instance.IsRolling && !forceOnRolling) || StartBlock == null)
                {
                    return;
                }

                IFeatureTrackBlockViewModel current = StartBlock;
                current.Refresh(true);
                // Walks the chain and the list together, two entries at a time. A mismatch inserts
                // the correct block and zone at i, which pushes the stale pair back to be compared
                // with later blocks. Once the chain ends, the remaining pairs are removed. For
                // example, list S,z,B,z with chain S,A,B becomes S,z,A,z,B,z.
                for (int i = 0; i < BlockViews.Count;)
                {
                    IFeatureTrackBlockViewModel wasBlock = BlockViews[i];
                    IFeatureTrackBlockViewModel wasZone = BlockViews[i + 1];
                    if (current == null)
                    {
                        BlockViews.RemoveAt(i);
                        BlockViews.RemoveAt(i);
                        continue;
                    }

                    if (current != wasBlock || current.DropZone != wasZone)
                    {
                        BlockViews.Insert(i, current);
                        BlockViews.Insert(i + 1, (IFeatureTrackBlockViewModel)current.DropZone);
                    }

                    current = current.NextBlock;
                    current?.Refresh(true);
                    i += 2;
                }

                // Chain blocks beyond the end of the list are appended together with their drop
                // zones.
                while (current != null)
                {
                    BlockViews.Add(current);
                    BlockViews.Add((IFeatureTrackBlockViewModel)current.DropZone);
                    current = current.NextBlock;
                    current?.Refresh(true);
                }

                // Indentation is worked out backward, starting from the last updateable entry with
                // an empty set of open loops.
                SetIndent(BlockViews.LastOrDefault(b => b is IFeatureTrackUpdateable) as IFeatureTrackUpdateable,
                    new List<IBlockBase>());

                RefreshParameters(StartParameter, ParameterViews);

                // changed becomes true when any block is Mixed or needs regeneration. The editor
                // flag is only written for the attached manager, and it stays false while a sketch
                // block is active.
                bool changed = false;
                foreach (IFeatureTrackBlockViewModel viewModel in StartBlock.GetForwardFlattened(includeSelf: true))
                {
                    viewModel.Refresh(false);
                    changed = changed || viewModel.State == UndoState.Mixed || viewModel.RegenerateRequired;
                }

                if (FeatureTrackEditorViewModel.Instance.FeatureTrackManager == this)
                {
                    FeatureTrackEditorViewModel.Instance.RegenerateRequired = changed && ActiveSketchBlock == null;
                }
            }));
        }

        /// <summary>
        /// Recursive walk from the last block back toward the start. A block's indent is the number
        /// of loops open at that point. A block whose Updater parameter names a RegenerateFrom
        /// block opens a loop, which closes at that block. For example, in S, A, B, C where C
        /// regenerates from A: C gets 0 and opens A, B gets 1, A gets 1 and closes it.
        /// </summary>
        private void SetIndent(IFeatureTrackUpdateable view, ICollection<IBlockBase> loopStarts)
        {
            if (view == null || view is IStartBlockViewModel)
            {
                return;
            }

            // Indent is set before this block's own updater is read, so a looping block is not
            // indented by its own loop.
            view.Indent = loopStarts.Count;
            if (view.Block.TryGetParameter("Updater", out IFeatureTrackObject param))
            {
                IParameterUpdater value =
                    (((param as IScriptBlockParameter)?.Parameter?.Value as IPrimitiveExpressionValue)?.Value as
                        IParameterUpdater);
                if (value?.RegenerateFrom != null)
                    loopStarts.Add(value.RegenerateFrom);
            }

            if (loopStarts.Contains(view.Block))
            {
                // A new list without this block is passed on, so the loop is closed for every
                // earlier block.
                loopStarts = loopStarts.Where(b => b != view.Block).ToList();
            }

            SetIndent((view as IFeatureTrackBlockViewModel)?.PreviousBlock as IFeatureTrackUpdateable, loopStarts);
        }

        /// <summary>
        /// Completes a press on an already selected item: everything else in both chains is
        /// deselected, both anchors are cleared, and the pressed item alone stays selected.
        /// </summary>
        public void OnMouseUp(IFeatureTrackBlockViewModel vm)
        {
            if (_clearOthersSelectionOnMouseUp == null)
            {
                return;
            }

            foreach (IFeatureTrackBlockViewModel block in StartBlock.GetForwardFlattened(includeSelf: true))
            {
                if (block != _clearOthersSelectionOnMouseUp)
                {
                    block.Selected = false;
                }
            }

            foreach (IFeatureTrackBlockViewModel param in StartParameter.GetForwardFlattened(includeSelf: true))
            {
                if (param != _clearOthersSelectionOnMouseUp)
                {
                    param.Selected = false;
                }
            }

            _blockSelection.LastSelected = null;
            _parameterSelection.LastSelected = null;

            _clearOthersSelectionOnMouseUp.Selected = true;
            _clearOthersSelectionOnMouseUp = null;
        }

        /// <summary>
        /// Selection for both lists. A plain click selects only the item. Selecting a parameter
        /// also selects every block that depends on it. Ctrl toggles the item. Shift selects the
        /// range between the item and its list's anchor.
        /// </summary>
        public void Select(IFeatureTrackBlockViewModel item, bool shift, bool ctrl, bool fromMouse = true)
        {
            SelectionData selectionData;
            if (item is FeatureTrackParameterBlockViewModel)
            {
                selectionData = _parameterSelection;
            }
            else
            {
                selectionData = _blockSelection;
            }

            // A null item clears both selections and both anchors.
            if (item == null)
            {
                foreach (IFeatureTrackBlockViewModel block in StartBlock.GetForwardFlattened(includeSelf: true))
                {
                    block.Selected = false;
                }

                foreach (IFeatureTrackBlockViewModel block in StartParameter.GetForwardFlattened(includeSelf: true))
                {
                    block.Selected = false;
                }

                _blockSelection.LastSelected = null;
                _parameterSelection.LastSelected = null;

                return;
            }


            if (!ctrl && !shift)
            {
                // Clicking a block that holds a selection value resets the window's selection and
                // records the clear in the journal.
                if ((item as IFeatureTrackUpdateable)?.Block is IHasValueBlock valueBlock && valueBlock.Value is IScriptSelectionBase)
                {
                    SelectionClearAction.Instance.Record();
                    InteractionWindow.ActiveWindow.ResetSelection();
                }

                // A press on an already selected item only moves the anchor and arms OnMouseUp, so
                // the multi-selection survives until release.
                if (item.Selected && fromMouse)
                {
                    _clearOthersSelectionOnMouseUp = item;
                    selectionData.LastSelected = item;
                    return;
                }

                _clearOthersSelectionOnMouseUp = null;

                foreach (IFeatureTrackBlockViewModel block in StartBlock.GetForwardFlattened(includeSelf: true))
                {
                    block.Selected = false;
                }

                foreach (IFeatureTrackBlockViewModel block in StartParameter.GetForwardFlattened(includeSelf: true))
                {
                    block.Selected = false;
                }

                _blockSelection.LastSelected = null;
                _parameterSelection.LastSelected = null;

                item.Selected = true;
                {
                    // An item that is not a parameter becomes the block anchor, and the click ends
                    // there.
                    if (!(item is IFeatureTrackBlockParameterViewModel model))
                    {
                        _blockSelection.LastSelected = item;
                        return;
                    }

                    IFeatureTrackBlockViewModel last = null;
                    foreach (IFeatureTrackBlockViewModel viewModel in StartBlock.GetForwardFlattened(includeSelf: true))
                    {
                        if (viewModel is IFeatureTrackUpdateable oblaLioViewModel)
                        {
                            IFeatureTrackDependencyTracker tracker = ScriptEnvironment.FeatureTrackContext.BlockDependencyTracker;
                            // The start block is selected when it imports this parameter. Other
                            // blocks are selected only when the dependency tracker shows they
                            // depend on it. The last selected block becomes the block anchor.
                            if (viewModel is IStartBlockViewModel && model is IFeatureTrackParameterBlockViewModel param && param.ImportedParameter != null && viewModel.ImportedParameters.Contains(param.ImportedParameter))
                            {
                                last = viewModel;
                                viewModel.Selected = true;
                            }
                            else if (!tracker.HasDependency(oblaLioViewModel.Block.Moniker, model.Block.Moniker))
                            {
                                continue;
                            }
                            last = viewModel;
                            viewModel.Selected = true;
                        }
                    }

                    _blockSelection.LastSelected = last;
                    if (item is FeatureTrackParameterBlockViewModel)
                    {
                        _parameterSelection.LastSelected = item;
                    }

                    return;
                }
            }

            if (ctrl && !shift)
            {
                // Ctrl toggles the item and sets the anchor only when none exists. Deselecting
                // leaves the anchor as it was.
                item.Selected = !item.Selected;

                if (item.Selected)
                {
                    selectionData.LastSelected = selectionData.LastSelected ?? item;
                }

                return;
            }

            // Shift without an anchor behaves like a first click: the item is selected and becomes
            // the anchor.
            if (selectionData.LastSelected == null)
            {
                item.Selected = true;
                selectionData.LastSelected = item;

                return;
            }

            // A drop zone is replaced by its owning block before the range is worked out.
            if (item is IFeatureTrackDropZoneBlockViewModel vm)
            {
                item = vm.MainItem;
            }

            // If the anchor lies ahead of the item, blocks are selected from the item forward
            // until the anchor is reached. Otherwise they are selected from the anchor forward
            // until the item. If the anchor's walk never reaches the item, everything after the
            // anchor is selected.
            if (item.GetForwardFlattened(false, true, true).Contains(selectionData.LastSelected))
            {
                foreach (IFeatureTrackBlockViewModel block in item.GetForwardFlattened(false, true, true))
                {
                    block.Selected = true;

                    if (block == selectionData.LastSelected)
                    {
                        break;
                    }
                }
            }
            else
            {
                foreach (IFeatureTrackBlockViewModel block in selectionData.LastSelected.GetForwardFlattened(
                             false, true, true))
                {
                    block.Selected = true;

                    if (block == item)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Prepares a script block for debugging. It returns true if a session is already running.
        /// It switches to the Select tool, clears error flags, binds the block as the interpreter's
        /// self variable, rolls back to the block before it, and then starts a command and the
        /// debug session.
        /// </summary>
        public bool StartScriptDebug(IFeatureTrackBlockViewModel block)
        {
            if (_debuggingBlock != null)
            {
                return true;
            }
            SetToolCommand.Execute(InteractionWindow.ActiveWindow,
                new SelectionTool(InteractionWindow.ActiveWindow, SelectionToolMode.Normal),
                                   "Select", SetToolOperation.Insert);
            foreach (IFeatureTrackBlockViewModel viewModel in StartBlock.GetForwardFlattened(true))
            {
                viewModel.HasError = false;
            }

            // Suppressed blocks, and blocks that are not IOblaLio view models holding a script
            // block, cannot be debugged.
            if (block != null && block.State == UndoState.Disabled ||
                block is not IOblaLioFeatureTrackBlockViewModel oblaLioViewModel ||
                oblaLioViewModel.Block is not IScriptBlock m)
            {
                return false;
            }

            bool lockedInterpreter = false;
            // TrySetVariable fails while the interpreter is locked. It is retried up to 100 times
            // back to back, with no delay, before an error status is shown.
            for (int i = 0; i < 100; i++)
            {
                if (ScriptEnvironment.Interpreter.TrySetVariable("self", m))
                {
                    lockedInterpreter = true;
                    break;
                }
            }

            if (!lockedInterpreter)
            {
                ApplicationManager.Application.ReportStatus("Unable to debug script: Interpreter is locked",
                    StatusMessageType.Error);
                return false;
            }

            // Debugging a block inside a sketch, other than its post-sketch or dimension block,
            // first activates the sketch itself. Stored model state is then cleared from the
            // sketch onward.
            if (block.Parent is IFeatureTrackSketchBlockViewModel sketchEdited &&
                block != sketchEdited.PostSketchBlock && block != sketchEdited.DimensionBlock)
            {
                ActivateBlockCommand.ExecuteCommand(sketchEdited, this, false, true, true);
                for (IFeatureTrackUndoState state = ((IFeatureTrackUpdateable)sketchEdited).GetUndoState(); state != null;
                    state = state.NextBlock?.GetUndoState())
                {
                    state.ClearModelState(true);
                }
            }

            // Rolls back to the previous block. If the block is then not Mixed, or the previous
            // block is not cleanly Active, one regenerate up to the previous block is tried. If
            // the check still fails after that, the method gives up and returns false.
            IFeatureTrackBlockViewModel lastgood = block.GetPreviousBlockFlattened(true);
            ActivateBlockCommand.ExecuteCommand(lastgood, this, false, true, true);
            lastgood.Refresh();
            if (block.State != UndoState.Mixed || lastgood.State != UndoState.Active || lastgood.RegenerateRequired)
            {
                _runManager.Regenerate(lastgood as IFeatureTrackUpdateable, true, false, true);
            }
            if (block.State != UndoState.Mixed || lastgood.State != UndoState.Active || lastgood.RegenerateRequired)
            {
                return false;
            }

            // Opens the session command, named after the block, that EndScriptDebug later ends or
            // aborts.
            Session.Current.StartCommand(block.Title, false, false, true);
            m.StartDebug();
            // Clears stored model state from the debugged block to the end of the chain.
            for (IFeatureTrackUndoState state = ((IFeatureTrackUpdateable)oblaLioViewModel).GetUndoState(); state != null;
                state = state.NextBlock?.GetUndoState())
            {
                state.ClearModelState(true);
            }

            _debuggingBlock = m;

            // Debugging a block inside a sketch makes that sketch the active sketch block in
            // sketch mode. CommitUndoSteps then merges incoming steps into the pending step.
            if (!(block.Parent is IFeatureTrackSketchBlockViewModel sketch))
            {
                return true;
            }

            ActiveSketchBlock = sketch;
            ActiveSketchBlock.InSketch = true;
            return true;
        }

        /// <summary>
        /// For a numeric type, all parameter-chain entries come first. Then variable blocks found
        /// walking backward from startBlock are added when their expression type fits: any type
        /// when type is null, numeric with numeric, or assignable. AddUnique keeps duplicates out.
        /// </summary>
        IList<IFeatureTrackBlockViewBase> IFeatureTrackParameterManager.GetParametersOfType(Type type,
            IFeatureTrackBlockViewBase startBlock)
        {
            List<IFeatureTrackBlockViewBase> rtn = new List<IFeatureTrackBlockViewBase>();
            if (!(startBlock is IFeatureTrackBlockViewModel current))
            {
                return rtn;
            }

            if (ScriptHelper.IsNumericType(type))
            {
                rtn.AddUnique(StartParameter.GetForwardFlattened(true).OfType<IFeatureTrackBlockViewBase>());
            }

            foreach (IFeatureTrackBlockViewBase child in current.GetBackwardFlattened(true).OfType<IFeatureTrackBlockVariableViewModel>())
            {
                if (child.Block is IExpressionBlock expressionBlock)
                {
                    if (type == null || ScriptHelper.IsNumericType(expressionBlock.Type) &&
                        ScriptHelper.IsNumericType(type) || type.IsAssignableFrom(expressionBlock.Type))
                    {
                        rtn.AddUnique(child);
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// Reacts to the section view being switched. It returns early when the old sketch journal
        /// license flag is set. After looking up the selected ribbon tab's command, and unless undo
        /// is rolling or super-sketching is unlicensed, it runs a Start or End Sketching command.
        /// </summary>
        private void ActiveWindowOnSectionModeChanged(object sender, EventArgs e)
        {
            if (License.Instance.JournalOldSketch)
            {
                return;
            }

            RibbonTabItem tab = MainForm.Instance?.RibbonControl.SelectedRibbonTabItem;
            if (tab != null)
            {
                UICommandManager.Instance.GetUICommand(tab);
            }

            if (UndoManagerBase.Instance.IsRolling || !License.Instance.IsSuperSketcherEnabled)
            {
                return;
            }

            bool isSketching = InteractionWindow.ActiveWindow.ShowSection;

            Session.Current.ExecuteCommand(isSketching ? "Start Sketching" : "End Sketching", new Task(() =>
            {
                // Inside the command, the mode change action is applied, and its GetRedoAction
                // result is added as the session's undo action.
                FeatureTrackChangeSketchModeUndoAction action = new FeatureTrackChangeSketchModeUndoAction(this, isSketching);
                action.Apply();
                Session.Current.AddUndoAction(action.GetRedoAction());
            }));
        }

        /// <summary>
        /// Turns a finished sketch session into a block. Leading steps whose scripter is null or
        /// flagged AddToPreScript stay separate. The first other step and every step after it are
        /// merged into one sketch step. For example, P(pre), Q(sketch), R(pre) gives steps [P] and
        /// sketch step Q merged with R.
        /// </summary>
        private void EndSketch()
        {
            SketchRecordData sketchData = _sketchData;
            _sketchData = null;
            if (sketchData == null)
            {
                return;
            }

            HashSet<IDatum> datum = new HashSet<IDatum>();
            List<IFeatureTrackSketchUndoStep> steps = new List<IFeatureTrackSketchUndoStep>();
            IFeatureTrackUndoStep sketchStep = null;
            bool addedSketch = false;
            foreach (IFeatureTrackSketchUndoStep temp in _sketchingCommands)
            {
                ISketchCommandInitializer sketchScripter = temp.Scripter as ISketchCommandInitializer;
                if (temp.Datum is IDatum tempDatum)
                {
                    datum.Add(tempDatum);
                }

                if (!addedSketch && (sketchScripter == null || sketchScripter.AddToPreScript))
                {
                    // A datum plane made from the active plane gets a generated create-datum
                    // script. Without a sketch generator, the sketch end is abandoned with
                    // _sketchData already cleared.
                    if (sketchScripter is CreateDatumPlanesCommandInitializer { FromActivePlane: true } planeInit)
                    {
                        // ReSharper disable once SuspiciousTypeConversion.Global
                        if (!(Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GetSketchGenerator(
                                    ScriptEnvironment.ApiVersion) is ISketchScriptGenerator generator))
                        {
                            return;
                        }

                        planeInit.Script = generator.GenerateScriptForCreateDatum("Sketching Plane");
                    }

                    steps.Add(temp);
                    continue;
                }

                addedSketch = true;
                sketchStep = sketchStep != null ? sketchStep.Merge(temp) : temp;
            }

            // Pending command state is handed to the sketch block command and cleared here.
            IFeatureTrackUndoStep otherTemp = _currentTemp;
            IFeatureTrackUndoStep otherStep = _currentStep;
            IScripter otherScripter = _currentScripter;
            _currentStep = null;
            _currentTemp = null;
            _currentScripter = null;
            // An existing active sketch block is updated and sketch mode ends. Otherwise a new
            // sketch block is created and inserted.
            if (ActiveSketchBlock != null)
            {
                Session.Current.ExecuteCommand(new UpdateSketchBlockCommand(ActiveSketchBlock, steps,
                    sketchData, otherScripter, sketchStep, otherTemp, otherStep, this,
                    _sketchState ?? new ScriptObjectTracker<IEvaluation>()));
                ActiveSketchBlock.InSketch = false;
                ActiveSketchBlock = null;
                _sketchState = null;
                return;
            }

            if (!(Context.BlockFactory.TryCreateSketchBlock(out IFeatureTrackBlockViewBase viewBase,
                      out IBlockBase sketchBase) && viewBase is IFeatureTrackSketchBlockViewModel sketchBlock))
            {
                return;
            }

            // Climbs out of groups while the block is the last block child of its parent, so the
            // insertion point becomes the outermost group that ends with it.
            IFeatureTrackBlockViewModel active = ActiveBlock;
            while (active.Parent != null &&
                   active.Parent.Children.OfType<FeatureTrackBlockViewModel>().LastOrDefault() == active)
            {
                active = active.Parent;
            }

            Session.Current.ExecuteCommand(new InsertSketchBlockCommand(sketchBlock, sketchBase, active, steps,
                sketchData, otherScripter, sketchStep, otherTemp, otherStep, this, _sketchState ?? new ScriptObjectTracker<IEvaluation>()));
            _sketchState = null;
        }

        public void Activate(object sender, UICommandEventArgs args)
        {
            // Activates the first selected block, unless nothing is selected or that block is
            // already active.
            IFeatureTrackBlockViewModel viewModel = SelectedBlocks.FirstOrDefault();
            if (viewModel == null)
            {
                return;
            }

            if (viewModel == ActiveBlock)
            {
                return;
            }

            ActivateBlockCommand.ExecuteCommand(viewModel, this, true, true, true);
        }

        public void CancelChange()
        {
        }

        public void Delete(object sender, UICommandEventArgs args)
        {
            // The command's Tag, set when the menu was built, chooses between removing the
            // selected parameters and removing the selected blocks. Block removal keeps the camera
            // projection.
            if ((sender as UICommand)?.Tag is ReplayPanelType panelType && panelType == ReplayPanelType.Parameter)
            {
                Session.Current.ExecuteCommand(new RemoveParametersCommand(SelectedParameters, this, Context, "Parameter"));
                return;
            }

            Matrix projection = InteractionWindow.ActiveWindow.ActiveView.Projection;
            RemoveBlockCommand.UndoThenExecuteCommand(SelectedBlocks, this);
            InteractionWindow.ActiveWindow.ActiveView.Projection = projection;
        }

        public void Load(object sender, UICommandEventArgs args)
        {
            // Regenerates up to the last selected block that is not suppressed, unless every block
            // is already loaded.
            IFeatureTrackBlockViewModel viewModel =
                SelectedBlocks.LastOrDefault(b => b.State != UndoState.Disabled);
            if (viewModel == null)
            {
                return;
            }

            LoadBlocksAndRun(viewModel);
        }

        public void Merge(object sender, UICommandEventArgs args)
        {
            CreateGroupCommand.UndoAndExecute(SelectedBlocks, this);
        }

        public void Paste(object sender, UICommandEventArgs args)
        {
        }

        public void Rebase(object sender, UICommandEventArgs args)
        {
        }

        public void OnSketchEnding()
        {
            bool sketching = IsSketching;
        }

        public void UpdateCAD(object sender, UICommandEventArgs args)
        {
            // Reloads the initial file with both flags false; LoadAndRun passes true for both.
            FileManager.LoadInitialFile(false, false);
        }

        public void Regenerate(object sender, UICommandEventArgs args)
        {
            // Regenerates from the first selected block that is not suppressed. It undoes back to
            // that block, clears stored model state from it onward, and then regenerates up to it.
            IFeatureTrackBlockViewModel viewModel =
                SelectedBlocks.FirstOrDefault(b => b.State != UndoState.Disabled);
            if (!(viewModel is IFeatureTrackUpdateable block))
            {
                return;
            }

            IReplayBlockExecutor runner = _runManager;
            runner?.Undo(block, true);
            foreach (IFeatureTrackBlockViewModel viewModel2 in viewModel.GetForwardFlattened(true, includeSelf: true))
            {
                IFeatureTrackUndoState state = (viewModel2 as IFeatureTrackUpdateable)?.GetUndoState();
                state?.ClearModelState(false);
            }

            runner?.Regenerate(block, true, true, true);
        }

        public void Suppress(object sender, UICommandEventArgs args)
        {
            Matrix projection = InteractionWindow.ActiveWindow.ActiveView.Projection;
            // Only blocks not already suppressed are passed on, and the camera projection is
            // restored afterwards.
            SuppressBlockCommand.UndoThenExecuteCommand(
                SelectedBlocks.Where(b => b.State != UndoState.Disabled).ToList(), this);
            InteractionWindow.ActiveWindow.ActiveView.Projection = projection;
        }

        public void UnSuppress(object sender, UICommandEventArgs args)
        {
            Matrix projection = InteractionWindow.ActiveWindow.ActiveView.Projection;
            // Passes only suppressed blocks; the false argument turns suppression off.
            SuppressBlockCommand.UndoThenExecuteCommand(
                SelectedBlocks.Where(b => b.State == UndoState.Disabled).ToList(), this, false);
            InteractionWindow.ActiveWindow.ActiveView.Projection = projection;
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only when disposing and the activate command exists. The
            // section toggle and record subscriptions are removed too, and the file manager is
            // disposed.
            if (disposing && _activateCommand != null)
            {
                _activateCommand.Execute -= Activate;
                _regenerateCommand.Execute -= Regenerate;
                _loadCommand.Execute -= Load;
                _rebaseCommand.Execute -= Rebase;
                _copyCommand.Execute -= Copy;
                _pasteCommand.Execute -= Paste;
                _suppressCommand.Execute -= Suppress;
                _unSuppressCommand.Execute -= UnSuppress;
                _deleteCommand.Execute -= Delete;
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window is IHasSectionSiteReadOnly hascontext) hascontext.ShowSectionChanged -= ActiveWindowOnSectionModeChanged;
                ScriptRecordManager.Instance.RecordComplete -= OnRecordComplete;
                ((IDisposable)FileManager).Dispose();
            }

            base.Dispose(disposing);
        }

        private void Copy(object sender, UICommandEventArgs args)
        {
        }

        /// <summary>
        /// Clones a registered command's display data under its name with _instanceId appended, and
        /// registers the clone. For example, a command named Suppress with id 2 becomes Suppress_2.
        /// </summary>
        private UICommand GetInstancedCommand(string commandName)
        {
            UICommand command = UICommandManager.Instance.GetUICommand(commandName);
            UICommand newCommand = new UICommand
            {
                CommandName = $"{command.CommandName}_{_instanceId}",
                Text = command.Text,
                Hint = command.Hint,
                Image = command.Image,
                ImageResource = command.ImageResource,
                Journal = command.Journal
            };
            UICommandManager.Instance.UICommands.Add(newCommand);
            return newCommand;
        }

        /// <summary>
        /// Previewing blocks count as selected. If any previewing block is not selected, the whole
        /// chain's selection is cleared first, so the result is just the previewing blocks.
        /// Otherwise the result is the selection plus the previewing blocks.
        /// </summary>
        private ICollection<IFeatureTrackBlockViewModel> GetSelectedOrPreview(IFeatureTrackBlockViewModel start)
        {
            HashSet<IFeatureTrackBlockViewModel> selected = new HashSet<IFeatureTrackBlockViewModel>();

            List<IFeatureTrackBlockViewModel> previewing = start.GetForwardFlattened(includeSelf: true)
                .Where(b => b.Previewing)
                .ToList();
            if (!previewing.All(p => p.Selected))
            {
                start.Selected = false;
                foreach (IFeatureTrackBlockViewModel block in start.GetForwardFlattened(includeSelf: true))
                {
                    block.Selected = false;
                }
            }

            selected.AddRange(start.GetForwardFlattened(includeSelf: true).Where(b => b.Selected));
            selected.AddRange(previewing);
            // Each previewing block is marked selected. The first one becomes the anchor of the
            // matching list when that list has no anchor yet.
            foreach (IFeatureTrackBlockViewModel block in previewing)
            {
                SelectionData selectionData = _blockSelection;
                if (start == StartParameter)
                {
                    selectionData = _parameterSelection;
                }

                if (selectionData.LastSelected == null)
                {
                    selectionData.LastSelected = block;
                }

                block.Selected = true;
            }

            return selected;
        }

        private void InsertCustom(object sender, UICommandEventArgs e)
        {
            // Inserts a template script after the last selected block.
            IFeatureTrackBlockViewModel viewModel = SelectedBlocks.LastOrDefault();
            if (viewModel == null)
            {
                return;
            }

            string script =
                "# Custom Python Script\n\n# Start Parameters\nvalue = RAD(math.pi)\n# End Parameters\n\nresult = math.sin(value)\nprint result";
            InsertCustomExpression(viewModel, script);
        }

        private void LoadBlocksAndRun(IFeatureTrackBlockViewModel to)
        {
            // Runs on the main thread. Nothing happens when every block is loaded; otherwise the
            // chain is regenerated up to the given block.
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                if (StartBlock.GetForwardFlattened(true).All(b => b.Loaded))
                {
                    return;
                }

                IReplayBlockExecutor runner = RunManager as IReplayBlockExecutor;
                runner?.Regenerate(to as IFeatureTrackUpdateable, true, true, true);
            }));
        }

        /// <summary>
        /// Turns a finished command into feature-track state. It is ignored for other documents,
        /// for null commands and while a file is loading. Replay commands, the start-tracking
        /// command and 3D autoscale only reset the pending state. Otherwise the pending scripter
        /// and step decide the outcome.
        /// </summary>
        private void OnRecordComplete(object sender, CommandRecordEventArgs e)
        {
            if (Document != InteractionWindow.ActiveWindow?.Document)
            {
                return;
            }

            if (e.Command == null)
            {
                return;
            }

            if (FileLoading)
            {
                return;
            }

            if (e.Command is IReplayCommand || e.Command.Name == "Start Feature Tracking" ||
                e.Command is Autoscale3DWindowCommand)
            {
                _currentStep = null;
                _currentTemp = null;
                _currentScripter = null;
                Refresh();
                return;
            }

            if (e.Command is ICreatedMapTrackerCommand tracker)
            {
                RecordProgenitors(tracker.Progenitors, true);
            }

            // The insertion point is the active block, lifted out of any group it ends.
            IFeatureTrackBlockViewModel view = ActiveBlock;
            while (view.Parent != null &&
                   view.Parent.Children.OfType<FeatureTrackBlockViewModel>().LastOrDefault() == view)
            {
                view = view.Parent;
            }

            // A scripter from TryCreateBlock is adopted only when the run committed an undo step.
            // Clearing _tempScripter here is what TryCreateBlock reads as success.
            if (_tempScripter != null && _currentStep != null)
            {
                _currentScripter = _tempScripter;
                _tempScripter = null;
            }

            // A step without a scripter is treated as unsupported: it is undone on a new branch
            // and an error status is shown.
            if (_currentStep != null && _currentScripter == null)
            {
                Session.Current.RollFeatureTrackAction(RollDirection.Previous, () =>
                {
                    UndoManagerBase.Instance.FeatureTrackPrepareBranch();
                    UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep> { _currentStep, _currentTemp });
                });

                ApplicationManager.Application.ReportStatus(
                    "Operation not supported while Feature Tracking is enabled.",
                    StatusMessageType.Error);
            }
            else if (_currentScripter != null && _currentStep == null)
            {
                // A scripter without a step creates nothing while sketching, or when its script is
                // empty or just pass. Otherwise an EmptyCommand is run, named after the scripter,
                // or Empty when it has no name.
                if (IsSketching || _currentScripter.Script == "pass" || string.IsNullOrEmpty(_currentScripter.Script))
                {
                    _currentScripter = null;
                    return;
                }

                Session.Current.ExecuteCommand(new EmptyCommand((string.IsNullOrEmpty(_currentScripter.Name)
                    ? "Empty"
                    : _currentScripter.Name)));
            }
            else if (_currentScripter != null && _currentStep != null)
            {
                // A sketch step from a sketch scripter gets that scripter and the active sketching
                // datum. Waiting ending steps finalize the sketch into a block; otherwise a
                // tracker is started for the new session.
                if (_currentStep is IFeatureTrackSketchUndoStep sketchStep &&
                    _currentScripter is ISketchCommandInitializer sketchScripter)
                {
                    sketchStep.Scripter = sketchScripter;
                    sketchStep.Datum = InteractionWindow.ActiveWindow.ActiveDatumForSketching;
                    if (_sketchingCommands != null)
                    {
                        EndSketch();
                        _sketchingCommands = null;
                    }
                    else if (_sketchState == null)
                    {
                        _sketchState = new ScriptObjectTracker<IEvaluation>();
                    }
                }
                else if (_currentStep is IFeatureTrackSketchUndoStep)
                {
                    // A sketch step from any other scripter is undone. With ending steps waiting,
                    // this is a branch roll; otherwise it is one plain undo with future steps
                    // discarded.
                    if (_sketchingCommands != null)
                    {
                        Session.Current.RollFeatureTrackAction(RollDirection.Previous, () =>
                        {
                            UndoManagerBase.Instance.FeatureTrackPrepareBranch();
                            UndoManagerBase.Instance.FeatureTrackUndo(new List<IFeatureTrackUndoStep> { _currentStep, _currentTemp });
                        });
                        ApplicationManager.Application.ReportStatus(
                            "Operation not supported while Feature Tracking is enabled.",
                            StatusMessageType.Error);
                        _sketchingCommands = null;
                    }
                    else
                    {
                        UndoRedoCommandsHelper.Undo(1);
                        UndoManagerBase.Instance.RemoveFutureSteps();
                        ApplicationManager.Application.ReportStatus(
                            "Operation not supported while Feature Tracking is enabled.",
                            StatusMessageType.Error);
                    }
                }
                else
                {
                    IFeatureTrackBlockViewBase created = null;
                    IBlockBase obj = null;
                    // A measure script becomes a method block that returns its last line. For
                    // example, lines d = 5 and d become d = 5 and return d, and a last line
                    // already starting with return is kept as is. The block is named after the
                    // measure's ValueName with 1 appended.
                    if ((_currentScripter is MeasureCommandInitializer measureCommand))
                    {
                        string[] lines = _currentScripter.Script.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                        StringBuilder builder = new StringBuilder();
                        if (lines.Length != 0 && !Regex.Match(lines.Last().Trim(), "^return\\s").Success)
                        {
                            for (int i = 0; i < lines.Length; i++)
                            {
                                string v = lines[i];
                                if (i < lines.Length - 1)
                                {
                                    builder.AppendLine(v);
                                }
                                else
                                {
                                    builder.AppendLine("return " + v);
                                }
                            }
                        }
                        else
                        {
                            builder.Append(_currentScripter.Script);
                        }

                        // If creation fails or does not yield an expression block, the method
                        // returns early and skips the reset at the end.
                        if (!ScriptEnvironment.FeatureTrackContext.BlockFactory.TryCreateMethodBlock(
                                builder.ToString(), measureCommand.ValueName + "1", false,
                                measureCommand.ValueType.HasValue, out created, out obj) ||
                            !(obj is IExpressionBlock block))
                        {
                            return;
                        }

                        block.ValueTypeOverride = measureCommand.ValueType;
                        block.RunOutsideCommand();
                    }

                    // When no method block was made, a script block is created, named after the
                    // scripter or else after the command.
                    if (created == null)
                    {
                        if (!ScriptEnvironment.FeatureTrackContext.BlockFactory.TryCreateScriptBlock(
                                _currentScripter.Script, _currentScripter.Name ?? e.Command.Name, out created, out obj,
                                true, "B"))
                        {
                            return;
                        }
                    }

                    if (!(created is FeatureTrackBlockViewModel block2))
                    {
                        return;
                    }

                    block2.Image = _currentScripter.Image;
                    // The dynamic cast makes the call choose the GetImage overload that matches
                    // the scripter's runtime type.
                    block2.ImageKey = ReplayImageHelper.GetImage((dynamic)_currentScripter);

                    IFeatureTrackUndoStep tempStep = _currentStep;
                    IFeatureTrackUndoStep temp = _currentTemp;
                    if (_currentScripter is ScriptInsertManyFilesWrapperCommandInitializer manyFilesInit)
                    {
                        block2.ImportData = manyFilesInit.GetCommandBinaryData() as ImportFilePersistenceData;
                    }

                    // Inserts after the insertion point. The last argument is true when any block
                    // from there on is top-level or not Active.
                    InsertBlockCommand.UndoThenExecuteCommand(block2, obj, view, false, this, view.GetForwardFlattened()
                        .Any(b => b.Parent == null || b.State != UndoState.Active));
                    // The new block receives the captured undo steps and then gets focus after a
                    // short delay.
                    block2.OnRunComplete(temp, tempStep, true);
                    DelayFocus(block2);
                }
            }

            // Each path that reaches this point clears the pending state and refreshes the lists.
            _currentStep = null;
            _currentTemp = null;
            _currentScripter = null;
            Refresh();
        }

        /// <summary>
        /// Sleeps on a new thread and then marshals DoFocus to the main thread, so focus arrives
        /// after about time ms without blocking the UI.
        /// </summary>
        private static void DelayFocus(IFeatureTrackBlockViewModel block, int time = 100)
        {
            Thread thread = new Thread(() =>
            {
                Thread.Sleep(time);
                ScriptHelper.ExecuteAllOnMainThread(new Task(block.DoFocus));
            });
            thread.Start();
        }

        /// <summary>
        /// Same pair merge as Refresh, except that index 0 holds the parameter start's drop zone,
        /// so pairs start at index 1. The list is reset to that zone when it does not lead. For
        /// example, [z0] with chain P1, P2 becomes z0, P1, z1, P2, z2. Returns whether anything
        /// changed.
        /// </summary>
        private static bool RefreshParameters(IFeatureTrackBlockViewModel startViewModel,
            ObservableCollection<IFeatureTrackBlockViewModel> parameters)
        {
            IFeatureTrackBlockViewModel current = startViewModel?.NextBlock;
            current?.Refresh(true);
            bool changed = false;
            if (startViewModel?.DropZone != null)
            {
                if (parameters?.FirstOrDefault() != startViewModel.DropZone)
                {
                    parameters?.Clear();
                    parameters?.Add((IFeatureTrackBlockViewModel)startViewModel.DropZone);
                }
            }

            for (int i = 1; parameters != null && i < parameters.Count;)
            {
                IFeatureTrackBlockViewModel wasBlock = parameters[i];
                IFeatureTrackBlockViewModel wasZone = parameters[i + 1];
                if (current == null)
                {
                    parameters.RemoveAt(i);
                    parameters.RemoveAt(i);
                    changed = true;
                    continue;
                }

                if (current != wasBlock || current.DropZone != wasZone)
                {
                    parameters.Insert(i, current);
                    parameters.Insert(i + 1, (IFeatureTrackBlockViewModel)current.DropZone);
                    changed = true;
                }

                current = current.NextBlock;
                current?.Refresh(true);
                i += 2;
            }

            while (current != null)
            {
                parameters?.Add(current);
                parameters?.Add((IFeatureTrackBlockViewModel)current.DropZone);
                changed = true;
                current = current.NextBlock;
                current?.Refresh(true);
            }

            return changed;
        }

        /// <summary>
        /// While sketching, a smart variable whose last match is a sketch curve has its name
        /// characteristic set to the curve's sketch name. It is given weight 10 and search order 1,
        /// and then the search order is rebuilt.
        /// </summary>
        private void OnSmartVariableCreated(object sender, IMasterSmartVariable masterSmartVariable)
        {
            if (!IsSketching)
            {
                return;
            }

            // ReSharper disable once SuspiciousTypeConversion.Global
            if (!((masterSmartVariable?.GetLastMatch(out _)?.Object) is ISketchCurve curve))
            {
                return;
            }

            // ReSharper disable once SuspiciousTypeConversion.Global
            if (!(Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GetSketchGenerator(
                        ScriptEnvironment.ApiVersion) is ISketchScriptGenerator generator))
            {
                return;
            }

            string sketchName = generator.GetSketchName(curve);
            if (sketchName == null)
            {
                return;
            }

            if (!(masterSmartVariable.SearchCharacteristics?.OfType<INameCharacteristic>()
                    .FirstOrDefault() is { } nameCharacteristic))
            {
                return;
            }

            nameCharacteristic.EvalName = sketchName;
            nameCharacteristic.Weight = 10;
            nameCharacteristic.SearchOrder = 1;
            masterSmartVariable.UpdateSearchOrder();
        }

        /// <summary>
        /// A null type is compatible with anything, and numeric types are compatible with each
        /// other. Otherwise either type must be assignable from the other; for example, string and
        /// object pass.
        /// </summary>
        private bool AreCompatibleTypes(Type t1, Type t2)
        {
            if (t1 == null || t2 == null)
            {
                return true;
            }

            if (ScriptHelper.IsNumericType(t1) && ScriptHelper.IsNumericType(t2))
            {
                return true;
            }

            return t1.IsAssignableFrom(t2) || t2.IsAssignableFrom(t1);
        }

        /// <summary>
        /// Stored in the delete command's Tag to record which list the menu was built for.
        /// </summary>
        private enum ReplayPanelType
        {
            Parameter,

            Block
        }

        /// <summary>
        /// Shift-click anchor for a single list.
        /// </summary>
        private class SelectionData
        {
            public IFeatureTrackBlockViewModel LastSelected { get; set; }
        }

        /// <summary>
        /// Collects the script of one sketch session. SketchRecord gets the geometry, constraint,
        /// dimension and mirror lines. DimensionRecord gets the set-dimension lines, each with a
        /// running index.
        /// </summary>
        public class SketchRecordData
        {
            private readonly FeatureTrackManager _manager;
            private readonly HashSet<IDatum> _recordedDatum = new HashSet<IDatum>();
            private int _dimensionCount;

            public SketchRecordData(FeatureTrackManager manager)
            {
                _manager = manager;
                SketchRecord = new StringBuilder();
                DimensionRecord = new StringBuilder();
            }

            public StringBuilder SketchRecord { get; }

            public StringBuilder DimensionRecord { get; }

            public void RecordDatum(IDatum datum)
            {
                // Nothing is recorded while a script is running, and each datum is recorded only
                // once per session.
                if (ScriptHelper.IsScriptRunning)
                {
                    return;
                }

                if (!_recordedDatum.Add(datum))
                {
                    return;
                }

                _manager.OnSketchEnding();

                // ReSharper disable once SuspiciousTypeConversion.Global
                if (!(Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GetSketchGenerator(
                            _manager.ScriptEnvironment.ApiVersion) is ISketchScriptGenerator generator))
                {
                    return;
                }

                IList<IDCMSketchCurveContainer> containers = datum.GetChildren<IDCMSketchCurveContainer>();
                IPlane plane = datum.Plane;
                // In each curve container, an activate-sketch line comes first, then one line per
                // curve. Construction curves get an extra line.
                foreach (IDCMSketchCurveContainer container in containers)
                {
                    SketchRecord.AppendLine(generator.GenerateScriptForActivateSketch(datum, container));
                    foreach (ISketchCurve sketchCurve in container.SketchCurves)
                    {
                        SketchRecord.AppendLine(generator.GenerateScriptForSketch(sketchCurve, plane));
                        if (sketchCurve.IsConstruction)
                        {
                            SketchRecord.AppendLine(generator.GenerateConstructionScriptForSketch(sketchCurve));
                        }
                    }
                }

                // Joint constraints are written in a first pass and all other constraints in a
                // second. Deleted constraints and dimension proxies are skipped in both passes.
                IList<ISketchConstraintProxy> constraints = datum.GetChildren<ISketchConstraintProxy>();
                foreach (ISketchConstraintProxy constraint in constraints)
                {
                    if (constraint.IsDeleted || constraint is ISketchDimensionProxy ||
                        constraint.ConstraintType != PARConstraint.JOINT)
                    {
                        continue;
                    }

                    SketchRecord.AppendLine(generator.GenerateScriptForConstraint(constraint));
                }

                foreach (ISketchConstraintProxy constraint in constraints)
                {
                    if (constraint.IsDeleted || constraint is ISketchDimensionProxy ||
                        constraint.ConstraintType == PARConstraint.JOINT)
                    {
                        continue;
                    }

                    SketchRecord.AppendLine(generator.GenerateScriptForConstraint(constraint));
                }

                // Only dimensions that are not deleted and have a super-sketch proxy are written.
                // Each also gets a set-dimension line numbered by _dimensionCount, which keeps
                // counting across datums. For example, two dimensions on one datum and one on the
                // next get 0, 1 and 2.
                foreach (IDimensionPresentation dim in datum.GetChildren<IDimensionPresentation>())
                {
                    if (dim.IsDeleted || dim.Dimension.SuperSketchDimensionProxy == null)
                    {
                        continue;
                    }

                    SketchRecord.AppendLine(generator.GenerateScriptForDimension(dim, datum, false));
                    DimensionRecord.AppendLine(generator.GenerateScriptForSetDimension(dim.Dimension,
                        dim.Dimension.Value, _dimensionCount++));
                }

                // Curves in the window's sketch-mirror selection bucket get a mirror line each
                // time a datum is recorded.
                foreach (ISketchCurve drafted in InteractionWindow.ActiveWindow.RootContext.BucketSelections[
                             SelectionBucket.SketchMirror].OfType<ISketchCurve>())
                {
                    SketchRecord.AppendLine(generator.GenerateMirrorScriptForSketch(drafted));
                }
            }
        }
    }
}
