/*
 * Wraps a run of feature-track blocks in a new group block as an undoable replay command. The
 * static UndoAndExecute entry point first asks IsContiguous whether the selection is one unbroken
 * sibling run. If it is not, the track is rolled back to the block before the selection, and the
 * command is built to expand the group afterwards. Apply finds where the group goes and collects
 * each view with its block, last to first. It then creates the group, removes the blocks, inserts
 * the group and reinserts the blocks under it, adding a redo action for every step to the shared
 * undo manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using IOblaLioFeatureTrackBlockViewModel = OblaLio.ViewModels.Script.IOblaLioFeatureTrackBlockViewModel;

namespace OblaLio.Scripting.Replay.Commands
{
    public class CreateGroupCommand : ICommand, IReplayCommand
    {
        private readonly IList<IFeatureTrackBlockViewModel> _blocks;
        private readonly bool _isContiguous;
        private readonly bool _expand;
        private readonly IFeatureTrackManager _manager;

        private CreateGroupCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager,
            bool isContiguous, bool expand)
        {
            _blocks = blocks;
            _manager = manager;
            _isContiguous = isContiguous;
            _expand = expand;
            Name = "Create Group";
        }

        #region ICommand Members

        public bool IsAborted => false;

        public string Name { get; }

        /// <summary>
        /// Returns true when the non-suppressed blocks share one parent and each one directly
        /// follows the previous one in flattened order. A sketch block may instead be followed by
        /// the block after its last descendant. The final check also requires the first block
        /// itself to be non-suppressed, unless every block is suppressed. Example: for [A
        /// suppressed, B, C] with B and C adjacent, the loop passes but the result is false because
        /// A is first. Callers must pass a non-empty list, since First() throws on an empty one.
        /// </summary>
        public static bool IsContiguous(IList<IFeatureTrackBlockViewModel> blocks)
        {
            IFeatureTrackBlockViewModel prev = null;
            var parent = blocks.FirstOrDefault(b => b.State != UndoState.Suppressed)?.Parent;
            foreach (var b in blocks.Where(b => b.State != UndoState.Suppressed))
            {
                if (b.Parent != parent)
                {
                    return false;
                }

                // A sketch block's descendants sit between it and its next sibling in flattened
                // order, so for a sketch the gap is bridged through its last descendant.
                if (prev != null && prev.GetNextBlockFlattened() != b)
                {
                    if (prev is IFeatureTrackSketchBlockViewModel)
                    {
                        var last = prev.GetLastDescendant();
                        if (last.GetNextBlockFlattened() != b)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                prev = b;
            }

            return blocks.First().State != UndoState.Suppressed || blocks.All(b => b.State == UndoState.Suppressed);
        }

        /// <summary>
        /// Does nothing for an empty list. For a non-contiguous selection, the track is first
        /// undone back to the block before the first one, and nothing happens if there is no such
        /// block. The command then runs with contiguous false and expand true. The last UndoToRoot
        /// argument tells whether that previous block is the first block's parent.
        /// </summary>
        public static void UndoAndExecute(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager)
        {
            if (blocks.Count == 0)
            {
                return;
            }

            var contiguous = IsContiguous(blocks);
            if (!contiguous)
            {
                var toUndo = blocks.FirstOrDefault()?.GetPreviousBlockFlattened(true);
                if (toUndo == null)
                {
                    return;
                }

                InsertBlockCommand.UndoToRoot(toUndo, manager, true, toUndo == blocks.First().Parent);
            }

            var cmd = new CreateGroupCommand(blocks, manager, contiguous, !contiguous);
            UserInterface.Session.Current.ExecuteCommand(cmd);
        }

        public void Apply()
        {
            // Apply needs the OblaLio manager for its context and block factory, and silently does
            // nothing without it.
            var manager = _manager as IOblaLioFeatureTrackManger;
            if (manager == null)
            {
                return;
            }

            // The target starts as the block before the first selected one. Unless it is the
            // parent itself, it climbs to the ancestor that is a direct child of the first block's
            // parent, so the group lands at the same level as the selection.
            var target = _blocks.First().GetPreviousBlockFlattened();
            if (target != _blocks.First().Parent)
            {
                while (target.Parent != null && target.Parent != _blocks.First().Parent)
                {
                    target = target.Parent;
                }
            }

            object imageKey = null;
            string title = null;
            var first = true;
            var list = new List<Tuple<IOblaLioFeatureTrackBlockViewModel, IBlockBase>>();
            foreach (var view in _blocks.Reverse())
            {
                // Views of another type are skipped and take no part in the shared image key and
                // title.
                if (!(view is IOblaLioFeatureTrackBlockViewModel temp))
                {
                    continue;
                }

                if (first)
                {
                    first = false;
                    imageKey = view.ImageKey;
                    title = view.Title;
                }
                else
                {
                    // The image key and title survive only if every included view has the same
                    // one, and once null they stay null. Example: titles "Cut" and "Cut" give "Cut
                    // (Group)", while "Cut" and "Hole" give " (Group)" because a null title
                    // concatenates as empty.
                    if (imageKey != view.ImageKey)
                    {
                        imageKey = null;
                    }

                    if (title != view.Title)
                    {
                        title = null;
                    }
                }

                list.Add(new Tuple<IOblaLioFeatureTrackBlockViewModel, IBlockBase>(temp, temp.Block));
            }

            // If creating the group fails, or the result is not a group view, Apply returns before
            // any block has been touched.
            if (!manager.Context.BlockFactory.TryCreateGroupBlock(title + " (Group)", out var groupModel, out var groupBlock))
            {
                return;
            }

            if (!(groupModel is IOblaLioGroupBlockViewModel groupView))
            {
                return;
            }

            // The icon key falls back to a fixed one when the views' image keys differ.
            groupView.ImageKey = imageKey ?? "GraphNodesIcon";
            foreach (var tup in list)
            {
                var view = tup.Item1;
                var block = tup.Item2;
                // The two trailing flags are set only for non-contiguous selections, and the same
                // pair is passed to every insert and remove below.
                var removeAction = new RemoveBlockAction(view, block, _manager, manager.Context, !_isContiguous, !_isContiguous);
                removeAction.Apply();
                UndoManagerBase.Instance.AddUndoAction(removeAction.GetRedoAction());
            }

            var insertAction =
                new InsertBlockAction(groupView, groupBlock, target, target == _blocks.First().Parent, _manager, manager.Context, !_isContiguous, !_isContiguous);
            insertAction.Apply();
            UndoManagerBase.Instance.AddUndoAction(insertAction.GetRedoAction());
            var modelUndo = (target as IFeatureTrackUpdateable)?.GetUndoState()?.ModelStep;
            // A contiguous group placed after an undoable target, or after the start block, is
            // marked as run complete with empty undo steps. Otherwise it is only marked complete.
            if (_isContiguous && (modelUndo != null && modelUndo.Undoable || target is IStartBlockViewModel))
            {
                ((IFeatureTrackUpdateable) groupView).OnRunComplete(new EmptyFeatureTrackUndoStep(true),
                    new EmptyFeatureTrackUndoStep(true), true);
            }
            else
            {
                ((IFeatureTrackUpdateable)groupView).SetComplete();
            }

            foreach (var tup in list)
            {
                var view = tup.Item1;
                var block = tup.Item2;
                // Each original view and its block are inserted again as a child of the new group
                // view.
                var newInsertAction = new InsertBlockAction(view, block, groupView, true, _manager, manager.Context, !_isContiguous, !_isContiguous);
                newInsertAction.Apply();
                UndoManagerBase.Instance.AddUndoAction(newInsertAction.GetRedoAction());
            }

            // Only non-contiguous groups are expanded.
            if (!_expand)
            {
                return;
            }

            //wait a bit until block Layout Area fully loaded
            var thread = new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(500);
                ScriptHelper.ExecuteAllOnMainThread(new Task(() => { groupView.Expanded = true; }));
            });
            thread.Start();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion

        #region IReplayCommand Members

        public void Prepare()
        {
        }

        #endregion
    }
}
