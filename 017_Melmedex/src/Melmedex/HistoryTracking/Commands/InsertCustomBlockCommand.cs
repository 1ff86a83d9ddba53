/*
 * Builds a custom block from script text and inserts it after a given block as one command.
 * UndoAndExecute closes all open items in the manager, undoes back to prev including temporary
 * steps and then runs the command. Apply takes a 256 by 256 thumbnail of the active view and reads
 * the block's name and icon from comment lines in the script. It then creates the block and
 * inserts it through InsertBlockCommand.UndoThenExecuteCommand, clearing model state on undo.
 */
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Scripting;
using System;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Melmedex.HistoryTracking.Commands
{
    public class InsertCustomBlockCommand : ICommand, OblaLio.IReplayCommand, ISkipDCMSolveCommand
    {
        private readonly IFeatureTrackBlockContext _context;
        private readonly IFeatureTrackManager _manager;

        private readonly IFeatureTrackBlockViewModel _prev;
        private readonly string _script;

        private InsertCustomBlockCommand(IFeatureTrackBlockViewModel prev, string script, IFeatureTrackManager manager, IFeatureTrackBlockContext context)
        {
            _prev = prev;
            _script = script;
            _manager = manager;
            _context = context;
            Name = Properties.Resources.BlockCustomBlock;
        }

        public bool IsAborted
        {
            get
            {
                return false;
            }
        }

        public string Name { get; }

        public void Apply()
        {
            var options = new CreateThumbNailOptions { KeepScale = true, DrawSelection = true, ShowDatums = true };
            var window = (IHostWindow)InteractionWindow.ActiveWindow;

            var view = window.ActiveView;

            Image img = view.CreateThumbNail(new Size(256, 256), view.Projection, ref options);

            string displayName = "Custom";
            // Regex.Match returns the first match, and "." stops at a newline, so the value runs
            // to the end of that line. For example, "# Block Name  Hole Pattern" gives "Hole
            // Pattern", because Trim also drops spaces and a trailing carriage return.
            Match match = Regex.Match(_script, "# Block Name .*");
            if (match.Success)
            {
                displayName = match.Value.Substring("# Block Name".Length).Trim();
            }

            string iconName = "PenIcon";
            match = Regex.Match(_script, "# Block Image .*");
            if (match.Success)
            {
                iconName = match.Value.Substring("# Block Image".Length).Trim();
            }


            // A failed block creation throws before anything is inserted, so the command fails
            // instead of adding a half-built block.
            if (!_context.BlockFactory.TryCreateScriptBlock(_script, displayName, out var newBlockViewModel, out var newBlock, false, "B", false, false, false))
            {
                throw new Exception();
            }

            // A script whose block has a return type is rebuilt as a method block. The first view
            // model is removed from the tracker so it is not left registered. The name is derived
            // from the return type only while it is still the default "Custom".
            if(newBlock is IReadonlyScriptBlock && ((IReadonlyScriptBlock)newBlock).__ReturnType != null)
            {
                if(displayName == "Custom")
                {
                    displayName = TypeHelper.GetNameFeatureTrack(((IReadonlyScriptBlock)newBlock).__ReturnType);
                }

                _context.BlockTracker.RemoveBlock(newBlockViewModel);
                if (!_context.BlockFactory.TryCreateMethodBlock(_script, displayName, false, false, out newBlockViewModel, out newBlock))
                {
                    throw new Exception();
                }
            }

            // Only this view model type can carry the thumbnail and icon key, so any other type
            // aborts the command.
            if (!(newBlockViewModel is IOblaLioFeatureTrackBlockViewModel item))
            {
                throw new Exception();
            }

            item.Image = img;
            item.ImageKey = iconName;

            // The block is appended after _prev, with model state cleared on undo.
            InsertBlockCommand.UndoThenExecuteCommand(item, newBlock, _prev, false, _manager, true);

            // The state change is raised on _prev and the new item is marked complete only after
            // the nested insert command has run.
            _prev.OnStateChange(true);
            item.SetComplete();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// A null prev does nothing. With runTo set, the block after prev is activated, but only if
        /// prev is in Undo state once the command has run.
        /// </summary>
        public static void UndoAndExecute(IFeatureTrackBlockViewModel prev, string script, IFeatureTrackManager manager, bool runTo = false)
        {
            if (prev == null)
            {
                return;
            }
            // Open items are closed and the executor is undone to prev with undoTemp true before
            // the command runs. The insertion then starts from prev's state.
            manager.CloseAll();
            InsertBlockCommand.UndoToRoot(prev, manager, true, false);
            var context = Session.Current.ScriptingContext.ActiveContext;
            var command = new InsertCustomBlockCommand(prev,script, manager, context);
            Session.Current.ExecuteCommand(command);
            if(runTo && prev.State == UndoState.Undo)
            {
                manager.ActivateBlock(prev.NextBlock);
            }
        }
    }
}
