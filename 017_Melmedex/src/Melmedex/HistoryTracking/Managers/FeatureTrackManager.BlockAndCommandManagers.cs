/*
 * Feature-track manager members that open the replay selection tool, gather block and parameter
 * views from the flattened track, turn event subscriptions on and off with the manager's active
 * state, and build context menus. Most queries start from StartBlock or StartParameter and walk
 * GetForwardFlattened, so results follow track order. IsManagerActive ties the manager to the
 * active window, the record manager, the session and the undo manager. Command-completion and
 * document lifecycle callbacks clear cached state or run deferred cleanup. The menu builders offer
 * commands based on the state, parent and kind of each selected view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Managers
{
    public partial class FeatureTrackManager : Disposable, IOblaLioFeatureTrackManager
    {
        #region IFeatureTrackBlockManager

        /// <summary>
        /// Moves the track to the step before the chosen block, checks that the block can be
        /// edited, then opens the replay tool and leaves that block as the only selection.
        /// </summary>
        public void OpenSelectionTool(IScriptParameter parameter, IBlockBase block)
        {
            if (block == null)
            {
                return;
            }

            // The block's script moniker is resolved against Context to find its track view model;
            // a block that does not resolve to a feature-track view ends the call silently.
            var selectionBlock = block.__ScriptMoniker.GetBlockMoniker().Resolve(Context) as IFeatureTrackBlockViewModel;
            if (selectionBlock == null)
            {
                return;
            }

            // Read before ActivateBlockCommand runs, so OpenReplayTool gets the block that was
            // active when the call began.
            var toolBlock = ActiveBlock;
            // The tool edits from the state just before the selected step, so that earlier step is
            // activated; with no earlier step there is nothing to activate and the call returns.
            var startBlock = selectionBlock.GetPreviousBlockFlattened(true, false);
            if (startBlock == null)
            {
                return;
            }

            ActivateBlockCommand.ExecuteCommand(startBlock, this, false, false, false);

            // Both the manager and the start block are refreshed after activation, so the state
            // checks below read up-to-date values.
            Refresh();
            startBlock.Refresh(false);
            if (!selectionBlock.IsVariableBlock)
            {
                // Variable blocks skip this check; any other block needs itself in Undo state and
                // the start block in Redo without pending regeneration, or an error status is
                // shown and the tool is not opened.
                if (selectionBlock.State != UndoState.Undo || startBlock.RegenerateRequired || startBlock.State != UndoState.Redo)
                {
                    ApplicationManager.Application.ReportStatus("Unable to edit block in current state", StatusMessageType.Error, null);
                    return;
                }
            }

            block.__UnbindSmartVariables();
            Session.Current.ScriptingContext.OpenReplayTool(parameter, toolBlock, Context);

            // SelectedBlocks builds a new list on each read, so changing Selected here does not
            // change the sequence being looped over.
            foreach (var v in SelectedBlocks)
            {
                v.Selected = false;
            }

            Select(selectionBlock, false, false);
        }

        /// <summary>
        /// Collects views in flattened forward order starting at StartBlock. Depending on the
        /// flags, it takes steps before startBlock, startBlock itself, and steps after it. A
        /// non-null type keeps only OblaLio step views whose block is of that type. With
        /// expressionsOnly set, only expression blocks remain. If startBlock is never met,
        /// includePrevious returns every matching step and includeNext returns none.
        /// </summary>
        public IList<IFeatureTrackBlockViewBase> GetBlocks(IFeatureTrackBlockViewBase startBlock, string type, bool includePrevious, bool includeSelf, bool includeNext, bool expressionsOnly)
        {
            // Example with flattened order A, B, C, D and startBlock C, no type filter: all three
            // flags give A, B, C, D; includeNext alone gives only D.
            var list = new List<IFeatureTrackBlockViewBase>();
            if (includePrevious)
            {
                foreach (var block in StartBlock.GetForwardFlattened(false, false, false))
                {
                    if (block == startBlock)
                    {
                        break;
                    }

                    // When a type is given, a step is kept only if it is an OblaLio step view
                    // whose block matches the type; any other view is skipped.
                    if (type != null && !(block is IOblaLioFeatureTrackBlockViewModel block2 && ((IFeatureTrackBlockViewBase)block2).Block.__IsOfType(type)))
                    {
                        continue;
                    }

                    list.Add(block as IFeatureTrackBlockViewBase);
                }
            }

            // Because && binds tighter than ||, startBlock is added when no type is given or when
            // it is an OblaLio step view of that type.
            if (includeSelf && (type == null || startBlock is IOblaLioFeatureTrackBlockViewModel block3 && ((IFeatureTrackBlockViewBase)block3).Block.__IsOfType(type)))
            {
                list.Add(startBlock);
            }

            if (includeNext)
            {
                var pastStart = false;
                foreach (var block4 in StartBlock.GetForwardFlattened(false, false, false))
                {
                    if (!pastStart)
                    {
                        // pastStart becomes true on startBlock itself and that step is skipped, so
                        // only steps after it are collected.
                        pastStart = block4 == startBlock;
                        continue;
                    }

                    if (type != null && !(block4 is IOblaLioFeatureTrackBlockViewModel block5 && ((IFeatureTrackBlockViewBase)block5).Block.__IsOfType(type)))
                    {
                        continue;
                    }

                    list.Add(block4 as IFeatureTrackBlockViewBase);
                }

            }

            if (expressionsOnly)
            {
                // This filter runs after the type filter and also applies to startBlock.
                list = list.Where(b => b.Block is IExpressionBlock).ToList();
            }
            return list;
        }

        public bool FromTester { get; set; }

        /// <summary>
        /// Returns null when StartParameter is unset; otherwise returns the underlying blocks of
        /// the parameter views in flattened order.
        /// </summary>
        public ICollection<IBlockBase> ReplayParameters
        {
            get
            {
                var startParameter = StartParameter;
                return startParameter?.GetForwardFlattened(true, false, false).OfType<IFeatureTrackBlockParameterViewModel>().Select(p => p.Block).ToList();
            }
        }

        /// <summary>
        /// Only enabled parameter views; together with ReadonlyReplayParameters this splits
        /// ReplayParameters by IsEnabled.
        /// </summary>
        public ICollection<IBlockBase> WritableReplayParameters
        {
            get
            {
                var startParameter = StartParameter;
                return startParameter?.GetForwardFlattened(true, false, false).OfType<IFeatureTrackBlockParameterViewModel>().Where(p => p.IsEnabled).Select(p => p.Block).ToList();
            }
        }

        public ICollection<IBlockBase> ReadonlyReplayParameters
        {
            get
            {
                var startParameter = StartParameter;
                return startParameter?.GetForwardFlattened(true, false, false).OfType<IFeatureTrackBlockParameterViewModel>().Where(p => !p.IsEnabled).Select(p => p.Block).ToList();
            }
        }

        /// <summary>
        /// Holds the unsubscribe action for the window the handler was attached to, so it can be
        /// removed later even if ActiveWindow has changed.
        /// </summary>
        private Action _detachSectionHandler;

        public bool IsManagerActive
        {
            get { return _isManagerActive; }
            set
            {
                // Each handler is removed before it may be added again, so setting the same value
                // twice never subscribes a handler twice.
                _isManagerActive = value;
                _detachSectionHandler?.Invoke();
                _detachSectionHandler = null;
                var window = InteractionWindow.ActiveWindow;
                if (window != null)
                {
                    window.ShowSectionChanged -= ActiveWindowOnSectionModeChanged;
                    if (value)
                    {
                        window.ShowSectionChanged += ActiveWindowOnSectionModeChanged;
                        // The lambda captures this window, not InteractionWindow.ActiveWindow, so
                        // the detach reaches the window that was actually subscribed.
                        _detachSectionHandler = () => window.ShowSectionChanged -= ActiveWindowOnSectionModeChanged;
                    }
                }

                ScriptRecordManager.Instance.RecordComplete -= OnRecordComplete;
                Session.Current.BeforeExecuteCommand -= CurrentOnBeforeExecuteCommand;
                Session.Current.CommandPlayCompleted -= CurrentOnCommandPlayCompleted;

                if (value)
                {
                    ScriptRecordManager.Instance.RecordComplete += OnRecordComplete;
                    Session.Current.BeforeExecuteCommand += CurrentOnBeforeExecuteCommand;
                    Session.Current.CommandPlayCompleted += CurrentOnCommandPlayCompleted;

                    Document.IsFeatureTrackEnabled = true;
                }

                if (!value)
                {
                    Document.IsFeatureTrackEnabled = false;
                }

                // Registers this manager with the undo manager for Document while active and
                // clears that registration when inactive.
                UndoManagerBase.Instance.SetFeatureTrackManager(value ? this : null, Document);
            }
        }

        /// <summary>
        /// Deferred cleanup runs once a command has finished playing; parameter cleanup runs only
        /// along with group cleanup, and both flags are cleared afterward.
        /// </summary>
        private void CurrentOnCommandPlayCompleted(object sender, EventArgs e)
        {
            if (!_groupCleanupRequired)
            {
                return;
            }

            DoCleanUpParametersAndGroups(_parameterCleanupRequired);
            _parameterCleanupRequired = false;
            _groupCleanupRequired = false;
        }

        /// <summary>
        /// Cached scripter, step and temp references are cleared so nothing from before the load
        /// survives, then the view is refreshed.
        /// </summary>
        public void OnInitDocLoaded()
        {
            _currentScripter = null;
            _currentStep = null;
            _currentTemp = null;
            Refresh();
        }

        /// <summary>
        /// When the start block needs regeneration on open, it is sent a completed-run notice with
        /// two empty undo steps, which fires its update handling without a real run.
        /// </summary>
        public void OnDocOpened()
        {
            if (!StartBlock.RegenerateRequired)
            {
                return;
            }

            (StartBlock as IFeatureTrackUpdateable)?.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
        }

        /// <summary>
        /// Closes every open script and collapses every view in the block, parameter and tool
        /// trees, so the next document starts with them closed and collapsed.
        /// </summary>
        public void OnDocClose()
        {
            if (StartBlock != null)
            {
                foreach (var b in StartBlock.GetForwardFlattened(false, false, true))
                {
                    b.ScriptOpen = false;
                    b.Expanded = false;
                }
            }

            if (StartParameter != null)
            {
                foreach (var p in StartParameter.GetForwardFlattened(false, false, true))
                {
                    p.ScriptOpen = false;
                    p.Expanded = false;
                }
            }

            if (FeatureTrackToolManager.Instance?.StartTool != null)
            {
                foreach (var b in FeatureTrackToolManager.Instance.StartTool.GetForwardFlattened(false, false, true))
                {
                    b.ScriptOpen = false;
                    b.Expanded = false;
                }
            }
        }

        /// <summary>
        /// Enumerable.Last throws InvalidOperationException when BlockViews is empty.
        /// </summary>
        public IFeatureTrackBlockViewModel LastDropZone
        {
            get { return BlockViews.Last(); }
        }

        public IScriptReplayRunManager RunManager
        {
            // Created on first read and reused after that.
            get { return _runManager ?? (_runManager = new FeatureTrackRunManager(this)); }
        }

        /// <summary>
        /// Walks the whole flattened track on each read and returns a new list.
        /// </summary>
        public IList<IFeatureTrackBlockViewModel> SelectedBlocks => StartBlock.GetForwardFlattened(false, false, true).Where(b => b.Selected).ToList();

        public IFeatureTrackBlockViewModel StartBlock { get; set; }

        public IFeatureTrackBlockViewModel StartParameter { get; set; }

        public int SmartVariableVersion => ScriptEnvironment.SmartVariableVersion;

        /// <summary>
        /// Returns false if RunManager has never been read, because _runManager is created lazily there.
        /// </summary>
        public bool IsRunning => _runManager?.IsRunning ?? false;

        #endregion IFeatureTrackBlockManager

        #region IFeatureTrackCommandManager

        /// <summary>
        /// True only when the license allows it and the active window shows a section in a mode
        /// other than Stretch; with no active window the result is false.
        /// </summary>
        public bool IsSketching => License.Instance.IsSuperSketcherEnabled && (InteractionWindow.ActiveWindow?.ShowSection ?? false) && InteractionWindow.ActiveWindow?.SectionMode != SectionMode.Stretch;

        /// <summary>
        /// Only a delete item is offered, and only when parameters are selected or previewed;
        /// otherwise the list is empty.
        /// </summary>
        public ICollection BuildParameterContextMenu()
        {
            var selectedParameters = GetSelectedOrPreview(StartParameter);
            var list = new ArrayList();
            if (selectedParameters.Any())
            {
                list.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_deleteCommand));

                // The delete command is shared with the block menu, so its Tag records which panel
                // the delete targets.
                _deleteCommand.Tag = ReplayPanelType.Parameter;
            }

            return list;
        }

        public ICollection BuildContextMenu()
        {
            ICollection<IFeatureTrackBlockViewModel> selected = GetSelectedOrPreview(StartBlock);
            // No menu is shown when nothing is selected, when a selection sits inside a sketch, or
            // when a selection sits in a locked top-level group.
            if (!selected.Any() || selected.Any(b => b?.Parent is IFeatureTrackSketchBlockViewModel || selected.Any(b2 => b2.Parent != null && b2.GetTop() is IOblaLioGroupBlockViewModel group && group.IsLocked)))
            {
                return new ObservableCollection<OblaLio.Commands.ICommand>();
            }
            var list = new ArrayList();
            if (IsSketching)
            {
                return list;
            }

            // Until all selected views are loaded, Load is the only item offered.
            if (selected.Any(b => !b.Loaded))
            {
                list.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_loadCommand));

                return list;
            }

            var commands = new ArrayList();
            var editCommands = new ArrayList();
            var viewCommands = new ArrayList
            {
                Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_hideNonModelingChangesCommand),
                Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_collapseCommand),
            };
            var behaviorCommands = new ArrayList();

            var first = selected.First();
            // Activate, update and regenerate apply to a single step only and are not offered when
            // that step's top-level parent is a simulation.
            if (selected.Count == 1 && !(first.GetTop() is IFeatureTrackSimulationBlockViewModel))
            {
                if (first.State != UndoState.Suppressed)
                {
                    list.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_activateCommand));
                }

                if (first is IStartBlockViewModel)
                {
                    if ((StartBlock as IOblaLioFeatureTrackBlockViewModel)?.ImportData != null)
                    {
                        list.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_updateFromCAD));
                    }
                }
                else if (first.State == UndoState.Redo)
                {
                    list.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_regenerateCommand));
                }
            }

            if (selected.Any())
            {
                // Delete and cut are left out when the selection includes the start block, a
                // simulation or a child of a sketch.
                if (!selected.Any(b => b is IStartBlockViewModel || b is IFeatureTrackSimulationBlockViewModel || b.Parent is IFeatureTrackSketchBlockViewModel))
                {
                    list.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_deleteCommand));

                    _deleteCommand.Tag = ReplayPanelType.Block;

                    list.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_cut));
                }
            }

            if (Context.Clipboard != null && Context.Clipboard.Any() && selected.Any() && !(selected.Last().Parent is IFeatureTrackSketchBlockViewModel))
            {
                editCommands.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_pasteBelow));
            }

            if (selected.All(b => b != StartBlock && !(b.State == UndoState.Suppressed)))
            {
                behaviorCommands.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_suppressCommand));
            }

            // Unsuppress requires every selected step to be suppressed and its parent, if any, not
            // suppressed, since a step under a suppressed parent stays suppressed.
            if (selected.All(b => b != StartBlock && b.State == UndoState.Suppressed && (b.Parent == null || !(b.Parent.State == UndoState.Suppressed))))
            {
                behaviorCommands.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_unSuppressCommand));
            }

            if (selected.All(b => !(b == StartBlock)))
            {
                // Merge needs at least two selected steps that share a parent; the method command
                // also needs beta options and a contiguous selection.
                if (selected.Count > 1 && selected.All(b => b.Parent == selected.First().Parent))
                {
                    commands.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_mergeCommand));

                    if (OblaLio.UserSettings.Default.BetaOptions && CreateGroupCommand.IsContiguous(selected.OfType<IFeatureTrackBlockViewModel>().ToList()))
                    {
                        commands.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_methodCommand));
                    }
                }
            }

            // Insert custom is always added, so the edit group is never empty.
            editCommands.Add(Session.Current.ScriptingContext.ScriptUiAdapter.CreateContextMenuItem(_insertCustom));
            // Example: one Redo step, not suppressed, not the start block, empty clipboard gives
            // activate, regenerate, delete, cut, separator, insert custom, separator, suppress,
            // separator, hide non-modeling changes, collapse.
            if (selected.All(b => !(b is IFeatureTrackSimulationBlockViewModel)))
            {
                if (editCommands.Count > 0)
                {
                    if (list.Count > 0)
                    {
                        // A null entry is a separator, and it is added only after existing items,
                        // so the menu never starts with one.
                        list.Add(null);
                    }

                    list.AddRange(editCommands);
                }

                if (behaviorCommands.Count > 0)
                {
                    if (list.Count > 0)
                    {
                        list.Add(null);
                    }

                    list.AddRange(behaviorCommands);
                }

                if (commands.Count > 0)
                {
                    if (list.Count > 0)
                    {
                        list.Add(null);
                    }

                    list.AddRange(commands);
                }
            }

            // The view group is added even for simulation selections, which skip the edit,
            // behavior and command groups above.
            if (viewCommands.Count > 0)
            {
                if (list.Count > 0)
                {
                    list.Add(null);
                }

                list.AddRange(viewCommands);
            }

            return list;
        }

        #endregion IFeatureTrackCommandManager
    }
}
