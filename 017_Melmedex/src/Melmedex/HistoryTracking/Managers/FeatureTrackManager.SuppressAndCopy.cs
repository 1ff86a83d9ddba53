/*
 * Handles the feature track's block commands: forced regeneration, suppress and unsuppress, and
 * reacting to each completed script record. ForceRegenerate undoes a block through the replay
 * executor, clears the model state of the blocks after it, then regenerates it. The suppress
 * commands pick blocks from SelectedBlocks by their suppressed state and pass them to the shared
 * suppress command. The active view's projection is captured before each of these operations and
 * put back afterwards. Dispose unhooks the command, window, record and session handlers, and
 * OnRecordComplete records finished commands for this manager's document only.
 */
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Scripting.Helpers;
using OblaLio.Scripting;
using OblaLio.Commands.Scripting.Helpers;
using Melmedex.Tracking.Managers;

namespace Melmedex.HistoryTracking.Managers
{
    /// <summary>
    /// Manages messaging between OblaLio's scripting and feature track communication layer with Melmedex Workbench's user interface.
    /// </summary>
    public partial class FeatureTrackManager : Disposable, IOblaLioFeatureTrackManager, IFeatureTrackManager, IFeatureTrackCommandManager, IFeatureTrackBlockManager, IFeatureTrackParameterManager
    {
        /// <summary>
        /// Regenerate a feature track replay block.
        /// </summary>
        public void ForceRegenerate(IFeatureTrackBlockViewModel block, bool undoSketch)
        {
            // Blocks that are not IFeatureTrackUpdateable cannot be undone or regenerated, so the
            // method does nothing for them.
            var target = block as IFeatureTrackUpdateable;

            if (target == null)
            {
                return;
            }

            var runManager = (IReplayBlockExecutor)_runManager;

            // The projection is captured before undo and regeneration, but it is put back only
            // when the journal feature track version is above 4.
            Matrix projection = InteractionWindow.ActiveWindow.ActiveView.Projection;

            // Without an executor both the undo and the regenerate are skipped, but forward blocks
            // still have their model state cleared.
            if (runManager != null)
            {
                runManager.Undo(target, true);
            }

            // The null-conditional calls skip forward blocks that are not updateable or have no
            // undo state.
            foreach (var fwd in block.GetForwardFlattened(true, false, true))
            {
                ((fwd as IFeatureTrackUpdateable)?.GetUndoState())?.ClearModelState(false);
            }
            if (runManager != null)
            {
                runManager.Regenerate(target, true, undoSketch, true);
            }

            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 4)
            {
                InteractionWindow.ActiveWindow.ActiveView.Projection = projection;
                Session.Current.ScriptingContext.SetSelectionTool();
            }
        }

        /// <summary>
        /// Suppress 
        /// </summary>
        public void Suppress(object sender, UICommandEventArgs args)
        {
            var viewOrientation = InteractionWindow.ActiveWindow.ActiveView.Projection;

            // Only blocks that are not already suppressed are passed, with true as the last
            // argument. UnSuppress passes only suppressed blocks, with false.
            Commands.SuppressBlockCommand.UndoThenExecuteCommand(SelectedBlocks.Where(b => b.State != UndoState.Suppressed).ToList(), this, true);

            // Unlike ForceRegenerate, the projection is restored here at every journal version.
            // Only switching to the selection tool depends on the version.
            InteractionWindow.ActiveWindow.ActiveView.Projection = viewOrientation;

            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 4)
                Session.Current.ScriptingContext.SetSelectionTool();
        }

        /// <summary>
        /// UnSuppress
        /// </summary>
        public void UnSuppress(object sender, UICommandEventArgs args)
        {
            var viewOrientation = InteractionWindow.ActiveWindow.ActiveView.Projection;

            Commands.SuppressBlockCommand.UndoThenExecuteCommand(SelectedBlocks.Where(b => b.State == UndoState.Suppressed).ToList(), this, false);

            InteractionWindow.ActiveWindow.ActiveView.Projection = viewOrientation;

            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 4)
                Session.Current.ScriptingContext.SetSelectionTool();
        }

        /// <summary>
        /// Dispose of this.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This single null check on _activateCommand decides whether all nine command
                // handlers are detached, along with the window, record and session events and
                // FileManager's disposal.
                if (_activateCommand != null)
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

                    // The section handler is removed from whichever window is active at disposal,
                    // and only if that window exposes section state.
                    var window = InteractionWindow.ActiveWindow as IHasSectionSiteReadOnly;
                    if (window != null)
                    {
                        window.ShowSectionChanged -= ActiveWindowOnSectionModeChanged;
                    }
                    ScriptRecordManager.Instance.RecordComplete -= OnRecordComplete;
                    Session.Current.BeforeExecuteCommand -= CurrentOnBeforeExecuteCommand;
                    Session.Current.CommandPlayCompleted -= CurrentOnCommandPlayCompleted;
                    ((IDisposable)FileManager).Dispose();
                }
            }

            // The base disposal runs whether or not managed cleanup happened.
            base.Dispose(disposing);
        }

        private void Copy(object sender, UICommandEventArgs args)
        {
        }

        /// <summary>
        /// Clones the display and journal settings of a registered command under a per-instance
        /// name, so "Copy" with _instanceId 2 becomes "Copy_2", and registers the clone with the
        /// command manager.
        /// </summary>
        private UICommand GetInstancedCommand(string commandName)
        {
            var sourceCommand = UICommandManager.Instance.GetUICommand(commandName);
            var uiCommand = new UICommand
            {
                CommandName = String.Format("{0}_{1}", sourceCommand.CommandName, _instanceId),
                Text = sourceCommand.Text,
                Hint = sourceCommand.Hint,
                Image = sourceCommand.Image,
                ImageResource = sourceCommand.ImageResource,
                Journal = sourceCommand.Journal,
            };

            UICommandManager.Instance.UICommands.Add(uiCommand);
            return uiCommand;
        }

        /// <summary>
        /// Collects the selected blocks after start plus every previewing block among them, and
        /// marks each previewing block selected.
        /// </summary>
        private ICollection<IFeatureTrackBlockViewModel> GetSelectedOrPreview(IFeatureTrackBlockViewModel start)
        {
            var selectables = new HashSet<IFeatureTrackBlockViewModel>();
            var previewables = start.GetForwardFlattened(false, false, true).Where(b => b.Previewing).ToList();

            // If any previewing block is unselected, the whole existing selection is dropped. For
            // example, with A selected and B previewing but unselected, A is cleared and the
            // result is {B}. With no previewing blocks, All is true and the selection is kept.
            if (!previewables.All(p => p.Selected))
            {
                start.Selected = false;

                foreach (var b in start.GetForwardFlattened(false, false, true))
                {
                    b.Selected = false;
                }
            }

            // The HashSet keeps a block that is both selected and previewing from appearing twice.
            selectables.AddRange(start.GetForwardFlattened(false, false, true).Where(b => b.Selected));
            selectables.AddRange(previewables);
            foreach (var block in previewables)
            {
                var data = _blockSelection;
                // Parameter previews update _parameterSelection, and block previews update
                // _blockSelection. The first previewing block becomes LastSelected only when none
                // was set.
                if (start == StartParameter)
                {
                    data = _parameterSelection;
                }

                if (data.LastSelected == null)
                {
                    data.LastSelected = block;
                }

                block.Selected = true;
            }

            return selectables;
        }

        private void InsertCustom(object sender, UICommandEventArgs e)
        {
            // The script is inserted relative to the last selected block. With no selection,
            // nothing is inserted.
            var last = SelectedBlocks.LastOrDefault();
            if (last == null)
            {
                return;
            }

            // The template's parameter section is delimited by the Start Parameters and End
            // Parameters lines.
            var code = "# Custom Python Script\n\n# Start Parameters\nvalue = RAD(math.pi)\n" +
                       "# End Parameters\n\nresult = math.sin(value)\nprint result";

            InsertCustomExpression(last, code, false);
        }

        private void LoadBlocksAndRun(IFeatureTrackBlockViewModel to)
        {
            // The work is queued to run on the main thread, so the checks below happen when it
            // runs, not when it is queued.
            ScriptHelper.ExecuteAllOnMainThread(new OblaLio.Task(() =>
            {
                // If every block from StartBlock onward is already loaded, no regeneration is
                // needed.
                if (StartBlock.GetForwardFlattened(true, false, true).All(b => b.Loaded))
                {
                    return;
                }

                var exec = RunManager as IReplayBlockExecutor;
                if (exec == null)
                {
                    return;
                }

                // Regenerates up to the requested block. A block that is not updateable is passed
                // as null.
                exec.Regenerate(to as IFeatureTrackUpdateable, true, true, true);
            }));
        }

        private void OnRecordComplete(object sender, CommandFinalizedEventArgs e)
        {
            // Records from another document's window, or records without a command, are ignored.
            if (Document != InteractionWindow.ActiveWindow?.Document || e.Command == null)
            {
                return;
            }

            var currentErrorses = new HashSet<StatusInformationItem>();

            // Some tools in the repair toolbox can be run before a document is entirely loaded. Those tools can also add errors to the document.
            // Fail these tools before HF serializes any blocks.
            if (!IsSketching && _currentErrors != null &&
                !currentErrorses.SetEquals(_currentErrors) &&
                currentErrorses.Count > _currentErrors.Count &&
                _currentStep == null
                || e?.Command is IOpenCommand)
            {
                // Because && binds tighter than ||, an open command takes this path on its own. It
                // drops the current step, temp and scripter state and refreshes without recording.
                _currentStep = null;
                _currentTemp = null;
                _currentScripter = null;

                Refresh(false);
                return;
            }

            DoRecord(sender, e);
            // Once sketching has ended, the recorded sketch block leaves sketch mode and is no
            // longer tracked as active.
            if (ActiveSketchBlock != null && !IsSketching)
            {
                ((IFeatureTrackBlockViewModel)ActiveSketchBlock).InSketch = false;
                ActiveSketchBlock = null;
            }

            // The document is checked again after recording before the API helper is notified.
            if (Document == InteractionWindow.ActiveWindow?.Document)
            {
                APIHelper.OnFeatureTrackStateCommandComplete();
            }
        }
    }
}
