/*
 * Pastes the clipboard's block entries after a given block as one command and then empties the
 * clipboard. UndoAndExecute rolls back to the target before it creates and runs the command. The
 * command's Apply inserts each entry through InsertBlockCommand.
 */
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using ICommand = OblaLio.Commands.ICommand;

namespace Melmedex.HistoryTracking.Commands
{
    public class PasteBelowCommand : ICommand
    {
        private readonly IFeatureTrackBlockContext _context;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockViewModel _prev;

        private PasteBelowCommand(IFeatureTrackBlockViewModel prev,
                                  IFeatureTrackBlockContext context,
                                  IFeatureTrackManager manager)
        {
            _prev = prev;
            _context = context;
            _manager = manager;
            Name = Properties.Resources.PasteBlocks;
        }

        public bool IsAborted => false;

        public string Name { get; }

        public void Apply()
        {
            // A null clipboard makes the paste a no-op: there is no state change and the clipboard
            // is left as it is.
            if (_context.Clipboard is null)
            {
                return;
            }

            foreach (var entry in _context.Clipboard)
            {
                IFeatureTrackBlockViewBase view = entry.Item1;
                IBlockBase block = entry.Item2;
                IOblaLioFeatureTrackBlockViewModel blockViewBase = view as IOblaLioFeatureTrackBlockViewModel;
                // Every entry is inserted with prepend false, relative to the same previous block.
                InsertBlockCommand.UndoThenExecuteCommand(blockViewBase, block, _prev, false, _manager, true);
            }

            // The target is notified once, after all entries are inserted. The clipboard is then
            // cleared through an action, so each paste uses it up.
            _prev.OnStateChange(true);
            SetClipboardAction.ApplyAndAdd(null);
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

        public static void UndoAndExecute(IFeatureTrackBlockViewModel prev, IFeatureTrackManager manager)
        {
            // A null target is ignored and no command is run.
            if (prev is null)
            {
                return;
            }

            // The rollback uses the same prepend value, false, that Apply later uses for the
            // inserts.
            InsertBlockCommand.UndoToRoot(prev, manager, true, false);
            IFeatureTrackBlockContext context = Session.Current.ScriptingContext.ActiveContext;
            PasteBelowCommand command = new PasteBelowCommand(prev, context, manager);
            Session.Current.ExecuteCommand(command);
        }
    }
}
