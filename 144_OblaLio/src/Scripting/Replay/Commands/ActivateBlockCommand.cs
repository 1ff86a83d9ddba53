using System.Linq;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Scripting.Replay.Commands
{
    /// <summary>
    /// Class for performing the ActivateBlockCommand. 
    /// </summary>
    public partial class ActivateBlockCommand : ICommand, OblaLio.IReplayCommand
    {
        /// <summary>
        /// The block.
        /// </summary>
        private readonly IFeatureTrackBlockViewModel _block;
        /// <summary>
        /// The Manager.
        /// </summary>
        private readonly IFeatureTrackManager _manager;
        /// <summary>
        /// The Projection.
        /// </summary>
        private readonly Matrix _projection;
        /// <summary>
        /// If To set selection Tool.
        /// </summary>
        private readonly bool _setSelectionTool;
        /// <summary>
        /// Makes the block the active one of the manager's track (the block list's "move to block"); applying it
        /// restores the projection taken before the track was regenerated and, if asked, the selection tool.
        /// </summary>
        public ActivateBlockCommand(IFeatureTrackBlockViewModel block, IFeatureTrackManager manager, Matrix projection, bool setSelectionTool)
        {
            _manager = manager;
            _block = block;
            Name = string.Format(Properties.Resources.BlockMoveToBlock, _block.BlockIdText);
            _projection = projection;
            _setSelectionTool = setSelectionTool;
        }

        /// <summary>
        /// Gets a value indicating whether it is aborted.
        /// </summary>
        public bool IsAborted => false;
        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Applies this instance.
        /// </summary>
        public void Apply()
        {
            // The loop always runs exactly once. It clears both selections before the tool is
            // changed and the view is restored.
            while (true)
            {
                var context = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();
                context.ClearSelection();
                context.ClearSecondarySelection();
                if (_setSelectionTool)
                {
                    SetToolCommand.Execute(InteractionWindow.ActiveWindow, new SelectionTool(InteractionWindow.ActiveWindow, SelectionToolMode.Normal),
                        null);
                }
                // Restores the projection captured before the executor's undo and regenerate, so
                // the camera stays where the user left it.
                InteractionWindow.ActiveWindow.ActiveView.Projection = _projection;
                break;
            }
        }

        /// <summary>
        /// Completes this instance.
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// Finallies the specified succeeded.
        /// </summary>
        /// <param name="succeeded">if set to <c>true</c> [succeeded].</param>
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Prepares this instance.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="manager">The manager.</param>
        /// <param name="undoSketch">Undo sketch parameter.</param>
        /// <param name="checkExpanded">Check expanded parameter.</param>
        /// <param name="setSelectionTool">Select tool parameter.</param>
        public static void ExecuteCommand(IFeatureTrackBlockViewModel item, IFeatureTrackManager manager, bool undoSketch = true,
            bool checkExpanded = true, bool setSelectionTool = true)
        {
            while (true)
            {
                // When the run manager cannot replay blocks, nothing is executed and no command is
                // issued.
                if (!(manager.RunManager is IReplayBlockExecutor executor))
                {
                    break;
                }

                if (checkExpanded)
                {
                    // A collapsed block with children is treated as its last descendant, so the
                    // whole hidden subtree is executed.
                    if (item?.Children is not null && item.Children.Any() && !item.Expanded)
                    {
                        item = item.GetLastDescendant(true, false) ?? item;
                    }
                }
                var projection = InteractionWindow.ActiveWindow.ActiveView.Projection;
                var next = item.GetNextBlockFlattened(true, false);
                // Undoing from the following block and then redoing up to the item leaves the item
                // as the last applied block.
                executor.Undo(next as IFeatureTrackUpdateable, true);
                executor.Redo(item as IFeatureTrackUpdateable);
                executor.Regenerate(item as IFeatureTrackUpdateable, true, undoSketch, checkExpanded);

                // The command is created with the projection taken before regeneration, so the
                // view is restored when the command applies.
                Session.Current.ExecuteCommand(new ActivateBlockCommand(item, manager, projection, setSelectionTool));

                break;
            }
        }
    }
}
