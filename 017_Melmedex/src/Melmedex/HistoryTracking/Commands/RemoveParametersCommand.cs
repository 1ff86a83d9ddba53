/*
 * Removes parameter blocks from the feature track as one command. Before any block is taken out,
 * each parameter elsewhere in the track whose value points at one of the parameter blocks being
 * removed gets a new value built from that block's expression code. The reference is thereby
 * replaced by the expression itself. Only after that are the blocks removed one by one, and each
 * removal pushes its redo action onto the undo manager.
 */
using Melmedex.HistoryTracking.Properties;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;

using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Commands
{
    public class RemoveParametersCommand : ICommand, ISkipDCMSolveCommand
    {
        private readonly IList<IFeatureTrackBlockViewModel> _views;
        private readonly Dictionary<IFeatureTrackBlockViewModel, IBlockBase> _blockMap;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockContext _context;

        /// <summary>
        /// With an empty list the constructor returns early, so Name and _blockMap stay null, and
        /// Apply then loops over nothing. One block gives a singular name, and several give a
        /// comma-joined list of block ids.
        /// </summary>
        public RemoveParametersCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager, IFeatureTrackBlockContext context, string name)
        {
            _views = blocks;
            _manager = manager;
            _context = context;
            switch (_views.Count)
            {
                case 0:
                    return;
                case 1:
                    Name = string.Format(Resources.BlockRemoveS, _views.First().BlockIdText);
                    break;
                default:
                    Name = string.Format(Resources.BlockRemoveP, _views.Select(b => b.BlockIdText.ToString()).Aggregate((acc, id) => acc + ", " + id));
                    break;
            }

            // Each view's block is captured at construction so Apply can hand it to its
            // RemoveBlockAction. Views that are not IFeatureTrackUpdateable map to null, and
            // ToDictionary throws if the same view appears twice.
            _blockMap = _views.ToDictionary(v => v, v => (v as IFeatureTrackUpdateable)?.Block);
        }

        public bool IsAborted => false;

        public string Name { get; }

        public void Apply()
        {
            // References are rewritten first, while the parameter blocks are still in the track.
            RemoveParameters(_views, _manager, _context);

            // Removal runs in reverse list order, and each action's redo is pushed onto the undo
            // stack.
            foreach (var block in _views.Reverse())
            {
                var removeAction = new RemoveBlockAction(block, _blockMap[block], _manager, _context, false, false);
                removeAction.Apply();
                UndoManager.Instance.AddUndoAction(removeAction.GetRedoAction());
            }
        }

        public static void RemoveParameters(IList<IFeatureTrackBlockViewModel> parameters, IFeatureTrackManager manager, IFeatureTrackBlockContext context)
        {
            var parameterBlocks = new HashSet<IBlockBase>();
            foreach (var parameter in parameters)
            {
                if ((parameter as IFeatureTrackBlockParameterViewModel)?.Block is IBlockBase block)
                    parameterBlocks.Add(block);
            }

            // Every block in the forward-flattened track is scanned. Only parameters whose value's
            // ParameterBlock is in the collected set are changed, and all others are skipped.
            foreach (var block in manager.StartBlock.GetForwardFlattened(false, false, false))
            {
                if (!(block is IFeatureTrackUpdateable updatable))
                    continue;
                foreach (var name in updatable.Block.__ScriptInfo.ParameterNames)
                {
                    if (!updatable.Block.__TryGetParameter(name, out var obj))
                        continue;
                    if (!(obj is IScriptParameter par))
                        continue;

                    if (par.Value.ParameterBlock == null)
                        continue;
                    if (!parameterBlocks.Contains(par.Value.ParameterBlock))
                        continue;

                    // This is the parameter block's own expression code. For example, if the
                    // referenced block holds the code "a+1", the parameter gets a value created
                    // from "a+1". Null or empty code leaves the parameter unchanged.
                    var oldScript = (par.Value.ParameterBlock as IExpressionBlock)?.__Parameter?.Parameter?.Value?.Code;
                    // SelfBlock is pointed at the parameter's owning block while the value is
                    // created, then restored, so the context refers to that block during creation.
                    var oldBlock = context.BlockTracker.SelfBlock;
                    context.BlockTracker.SelfBlock = par.Moniker.GetBlock(context);
                    if (!string.IsNullOrEmpty(oldScript) &&
                        ExpressionValueFactory.Instance.TryCreate(par, oldScript, par.Moniker.GetBlock(manager is IOblaLioFeatureTrackManager claim ? claim.Context : null).__Scope, out var value))
                    {
                        ChangeParameterValueCommand.Execute(par, value);
                    }
                    context.BlockTracker.SelfBlock = oldBlock;
                }
            }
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
}
