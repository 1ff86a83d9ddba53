/*
 * Wraps a list of blocks into a new group block with undo support. UndoAndExecute is the entry
 * point. If the blocks are not contiguous, it first calls InsertBlockCommand.UndoToRoot from the
 * block before the first one. It then runs the command, with expansion on only in that case. Apply
 * creates the group through the manager's block factory, removes each block, and inserts the group
 * at the first block's position. It then sets the group's run state and reinserts the blocks
 * inside the group, registering each step's redo action with the undo manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Commands;

public class CreateGroupCommand : ICommand, OblaLio.IReplayCommand, ISkipDCMSolveCommand
{
    public bool IsAborted => false;

    public string Name { get; }

    private readonly IList<IFeatureTrackBlockViewModel> _blocks;
    private readonly bool _isContiguous;
    private readonly bool _expand;
    private readonly IFeatureTrackManager _manager;

    private CreateGroupCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager, bool isContiguous, bool expand)
    {
        _blocks = blocks;
        _manager = manager;
        _isContiguous = isContiguous;
        _expand = expand;
        Name = Properties.Resources.BlockCreateGroup;
    }

    /// <summary>
    /// A Group can't have blocks interspersed with other blocks due to limitations of the native groups.
    /// This function validates current state of the blocks to determine if a group can be made.
    /// </summary>
    public static bool IsContiguous(IList<IFeatureTrackBlockViewModel> blocks)
    {
        // Holds the previous non-suppressed block, so each next one can be checked for direct
        // adjacency.
        IFeatureTrackBlockViewModel lastBlock = null;

        // The parent comes from the first non-suppressed block. If every block is suppressed, the
        // loop compares nothing and the final line decides the result.
        var parent = blocks.FirstOrDefault(b => b.State != UndoState.Suppressed)?.Parent;

        foreach (var block in blocks.Where(b => b.State != UndoState.Suppressed))
        {
            // All blocks must be in the same parent block(group)
            if (block.Parent != parent)
            {
                return false;
            }

            // A sketch block is followed by its descendants, so the next block comes after its last descendant
            if (lastBlock != null && lastBlock.GetNextBlockFlattened(false, true) != block &&
                (!(lastBlock is IFeatureTrackSketchBlockViewModel) || lastBlock.GetLastDescendant(false, true).GetNextBlockFlattened(false, true) != block))
            {
                return false;
            }

            lastBlock = block;
        }

        // When the first block is suppressed, the list counts as contiguous only if every block
        // is. For example, [suppressed, active] returns false even though the active block passed
        // the checks above.
        return blocks.First().State == UndoState.Suppressed ? blocks.All(b => b.State == UndoState.Suppressed) : true;
    }

    public static void UndoAndExecute(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager)
    {
        // An empty list does nothing, which keeps Apply's First() calls from running on an empty
        // list.
        if (blocks.Count == 0)
        {
            return;
        }

        var isContiguous = IsContiguous(blocks);

        if (!isContiguous)
        {
            var first = blocks.FirstOrDefault();

            // For scattered blocks, undo rewinds from the block before the first one, and nothing
            // is grouped if there is none. The last argument says whether that block is the first
            // block's parent.
            var previousBlock = first?.GetPreviousBlockFlattened(true, false);

            if (previousBlock == null)
            {
                return;
            }

            InsertBlockCommand.UndoToRoot(previousBlock, manager, true, previousBlock == first.Parent);
        }

        // Only a non-contiguous selection is expanded after creation. isContiguous also sets the
        // flags passed to every remove and insert action in Apply.
        var command = new CreateGroupCommand(blocks, manager, isContiguous, !isContiguous);
        Session.Current.ExecuteCommand(command);
    }

    public void Apply()
    {
        if (!(_manager is IOblaLioFeatureTrackManager manager))
        {
            return;
        }
       
        // This is the group's insertion anchor: the flattened block before the first selected one,
        // which is the parent itself when the first block leads its parent.
        var nextBlock = _blocks.First().GetPreviousBlockFlattened(false, false);

        // Otherwise the previous block may sit deep inside a preceding sibling's subtree. Climbing
        // parents reaches the ancestor on the first block's level.
        if (nextBlock != _blocks.First().Parent)
        {
            while (nextBlock.Parent != null && nextBlock.Parent != _blocks.First().Parent)
            {
                nextBlock = nextBlock.Parent;
            }
        }

        object imageKey = null;
        string title = null;
        bool first = true;
        var valueList = new List<Tuple<IOblaLioFeatureTrackBlockViewModel, IBlockBase>>();
        // Blocks are visited in reverse, and valueList keeps that order for both the removals and
        // the reinsertions below. Title and image key survive only if every IOblaLio block shares
        // them. For example, titles Hole, Hole give "Hole (Group)", while Hole, Slot leave title
        // null and give " (Group)".
        foreach (var selectedItem in _blocks.Reverse())
        {
            if (selectedItem is IOblaLioFeatureTrackBlockViewModel scBlock)
            {
                if (first)
                {
                    first = false;
                    imageKey = selectedItem.ImageKey;
                    title = selectedItem.Title;
                }
                else
                {
                    // The cast makes this a reference comparison, not a value comparison.
                    if (imageKey != (object)selectedItem.ImageKey)
                    {
                        imageKey = null;
                    }

                    if (title != selectedItem.Title)
                    {
                        title = null;
                    }
                }

                valueList.Add(new Tuple<IOblaLioFeatureTrackBlockViewModel, IBlockBase>(scBlock, scBlock.Block));
            }
        }

        if (!manager.Context.BlockFactory.TryCreateGroupBlock(title + " (Group)",
                out IFeatureTrackBlockViewBase viewModel,
                out IBlockBase block) || !(viewModel is IOblaLioGroupBlockViewModel view))
        {
            return;
        }

        // The fallback key is used when the blocks' image keys differed.
        view.ImageKey = imageKey ?? "ImageKeys.GraphNodesIcon";

        foreach (var childBlockPair in valueList)
        {
            var childBlock = childBlockPair.Item1;
            var childIBlock = childBlockPair.Item2;
            // Each block is detached together with its IBlockBase, so it can be reinserted into
            // the group later. The last two flags are true only for a non-contiguous selection.
            var removeAction = new RemoveBlockAction(childBlock, childIBlock, _manager, manager.Context, !_isContiguous, !_isContiguous);
            removeAction.Apply();
            UndoManagerBase.Instance.AddUndoAction(removeAction.GetRedoAction());
        }

        // The group goes at the anchor, with a flag that says whether the anchor is the first
        // block's parent.
        var insertAction = new InsertBlockAction(view, block, nextBlock, nextBlock == _blocks.First().Parent, _manager,
            manager.Context, !_isContiguous, !_isContiguous);
        insertAction.Apply();
        UndoManagerBase.Instance.AddUndoAction(insertAction.GetRedoAction());

        // The anchor's model undo step, if it exists, decides how the group's run state is set up.
        var nextUndoStep = (nextBlock as IFeatureTrackUpdateable)?.GetUndoState()?.ModelStep;

        // A contiguous group after an undoable step, or directly after a start block, gets empty
        // undo steps; any other group is just marked complete.
        if (_isContiguous && (nextUndoStep?.Undoable == true || nextBlock is IStartBlockViewModel))
        {
            // Reset group next undo state to new first blocks state
            view.OnRunComplete(new EmptyFeatureTrackUndoStep(true),
                new EmptyFeatureTrackUndoStep(true), true);
        }
        else
        {
            view.SetComplete();
        }

        foreach (var v in valueList)
        {
            // Each original block goes into the new group view, passing true in the same slot that
            // marks a parent anchor above.
            insertAction = new InsertBlockAction(v.Item1, v.Item2, view, true, _manager, manager.Context, !_isContiguous, !_isContiguous);
            insertAction.Apply();
            UndoManagerBase.Instance.AddUndoAction(insertAction.GetRedoAction());
        }

        if (!_expand)
        {
            return;
        }

        // Expanding runs on a new thread that waits 500 ms and then posts the change to the main
        // thread through ScriptHelper, so Apply does not wait for it.
        var thread = new System.Threading.Thread(() =>
        {
            System.Threading.Thread.Sleep(500);
            ScriptHelper.ExecuteAllOnMainThread(new Task(() => { view.Expanded = true; }));
        });

        thread.Start();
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
}
