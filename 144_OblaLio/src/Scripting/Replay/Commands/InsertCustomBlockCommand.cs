/*
 * Builds a block from script text and inserts it after a given block, using a thumbnail of the
 * active view as the block's image. UndoAndExecute is the entry point: it closes the manager's
 * open items, rolls replay back to the previous block and then runs this command through the
 * session. Apply in turn runs an InsertBlockCommand through
 * InsertBlockCommand.UndoThenExecuteCommand. The block's name and icon key come from marker lines
 * in the script.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;

namespace OblaLio.Scripting.Replay.Commands
{
    public class InsertCustomBlockCommand : ICommand, IReplayCommand
    {
        private readonly IFeatureTrackBlockContext _context;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockViewModel _prev;
        private readonly string _script;

        private InsertCustomBlockCommand(IFeatureTrackBlockViewModel prev,
          string script, IFeatureTrackManager manager,
          IFeatureTrackBlockContext context)
        {
            _prev = prev;
            _script = script;
            _manager = manager;
            _context = context;
            Name = "Insert Custom Block";
        }

        public bool IsAborted => false;

        public string Name { get; }

        public void Apply()
        {
            var window = (IHostWindow)InteractionWindow.ActiveWindow;
            var image = window.ActiveView.CreateThumbNail(new Size(256, 256),
              window.ActiveView.Projection, true, true, false, true, false);
            var name = "Custom";
            // Uses the first match, and the dot stops at a line break, so "# Block Name Wall
            // Offset" gives "Wall Offset". Without the marker, the name stays Custom.
            var match1 = Regex.Match(_script, "# Block Name .*");
            if (match1.Success)
                name = match1.Value.Substring("# Block Name".Length).Trim();
            var icon = "PenIcon";
            var match2 = Regex.Match(_script, "# Block Image .*");
            if (match2.Success)
                icon = match2.Value.Substring("# Block Image".Length).Trim();
            if (!_context.BlockFactory.TryCreateScriptBlock(_script, name,
              out var block1, out var block2, false, "B"))
                throw new Exception();
            // A script block with a return type is rebuilt as a method block: the first block is
            // removed from the tracker and both outputs are replaced. A name still equal to
            // Custom, even one given explicitly in the script, is replaced with a name derived
            // from the return type.
            if (block2 is IReadonlyScriptBlock scriptBlock1 &&
                scriptBlock1.ReturnType != null)
            {
                if (name == "Custom")
                    name = TypeHelper.GetNameFeatureTrack(scriptBlock1.ReturnType);
                _context.BlockTracker.RemoveBlock(block1);
                if (!_context.BlockFactory.TryCreateMethodBlock(_script, name,
                  false, false, out block1, out block2))
                    throw new Exception();
            }
            if (!(block1 is FeatureTrackBlockViewModel viewModel))
                throw new Exception();
            viewModel.Image = image;
            viewModel.ImageKey = icon;
            // Inserted after _prev (prepend false) with clearStateOnUndo true, so the nested
            // command rolls replay back again before the insertion.
            InsertBlockCommand.UndoThenExecuteCommand(viewModel, block2, _prev,
              false, _manager, true);
            _prev.OnStateChange(true);
            viewModel.SetComplete();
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

        public static void UndoAndExecute(IFeatureTrackBlockViewModel prev,
          string script, IFeatureTrackManager manager, bool runTo = false)
        {
            // A null previous block makes the whole call do nothing.
            if (prev == null)
                return;
            manager.CloseAll();
            InsertBlockCommand.UndoToRoot(prev, manager, true, false);
            var featureTrackContext = Session.Current.ScriptingContext
              .FeatureTrackEnvironment.FeatureTrackContext;
            var insertScriptBlockCommand = new InsertCustomBlockCommand(
              prev, script, manager, featureTrackContext);
            Session.Current.ExecuteCommand(insertScriptBlockCommand);
            // Runs only after the command has executed, and activates the next block only if the
            // previous block is still not posted.
            if (runTo && prev.State == UndoState.NotPosted)
                manager.ActivateBlock(prev.NextBlock);
        }
    }
}
