/*
 * Removes parameter blocks from the feature track while keeping the parameters that pointed at
 * them. RemoveParameters first rewrites each such parameter into a plain expression value built
 * from the removed block's code. Apply then removes the views last to first, adding each removal's
 * redo action to the undo manager as a normal action. The view-to-block map supplies the model
 * block for each view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.UserInterface;
using IFeatureTrackBlockContext = OblaLio.Scripting.IFeatureTrackBlockContext;
using IScriptParameter = OblaLio.Scripting.IScriptParameter;
using IOblaLioFeatureTrackManger = OblaLio.Commands.Scripting.IOblaLioFeatureTrackManger;

namespace OblaLio.Scripting.Replay.Commands
{
    public class RemoveParametersCommand : ICommand, IReplayCommand
    {
        private readonly IList<IFeatureTrackBlockViewModel> _views;
        /// <summary>
        /// Must hold an entry for every view in _views, because Apply indexes it directly.
        /// </summary>
        private readonly Dictionary<IFeatureTrackBlockViewModel, IBlockBase> _blockMap;
        private readonly IFeatureTrackManager _manager;
        private readonly IFeatureTrackBlockContext _context;

        #region ICommand Members

        public bool IsAborted => false;

        public string Name { get; }

        public void Apply()
        {
            RemoveParameters(_views, _manager);
            foreach (var view in _views.Reverse())
            {
                var removeAction = new RemoveBlockAction(view, _blockMap[view], _manager, _context, false);
                removeAction.Apply();
                UndoManagerBase.Instance.AddUndoAction(removeAction.GetRedoAction(), UndoActionType.Normal);
            }
        }

        public static void RemoveParameters(IList<IFeatureTrackBlockViewModel> parameters, IFeatureTrackManager manager)
        {
            // Collects the model blocks behind parameter views. Other views, and parameter views
            // without a block, are ignored.
            var blocksToRemove = new HashSet<IBlockBase>();
            foreach (var param in parameters)
            {
                if (param is IFeatureTrackBlockParameterViewModel pView && pView.Block != null)
                {
                    blocksToRemove.Add(pView.Block);
                }
            }

            // Scans every updateable view reachable from the start block in flattened order and
            // checks each of its named parameters.
            foreach (var view in manager.StartBlock.GetForwardFlattened())
            {
                if (!(view is IFeatureTrackUpdateable updateable))
                {
                    continue;
                }

                foreach (var p in updateable.Block.ScriptInfo.ParameterNames)
                {
                    if (!updateable.Block.TryGetParameter(p, out var paramMoniker))
                    {
                        continue;
                    }

                    // Only parameters whose value refers to one of the blocks being removed go on
                    // to be rewritten.
                    if (!(paramMoniker is IScriptParameter par) || par.Value.ParameterBlock == null ||
                        !blocksToRemove.Contains(par.Value.ParameterBlock))
                    {
                        continue;
                    }

                    // The replacement text is the code of the expression held by the parameter
                    // block. Non-expression blocks or empty code leave the parameter unchanged.
                    var expr = (par.Value.ParameterBlock as IExpressionBlock)?.Parameter?.Parameter?.Value?.Code;
                    if (string.IsNullOrEmpty(expr))
                    {
                        continue;
                    }

                    // The new value is parsed in the scope of the block that owns the parameter.
                    // If parsing fails, the parameter keeps its current value.
                    if (ExpressionValueFactory.Instance.TryCreate(par, expr,
                        par.Moniker.GetBlock((manager as IOblaLioFeatureTrackManger)?.Context).Scope, out var newValue))
                    {
                        ChangeParameterValueCommand.Execute(par, newValue);
                    }
                }
            }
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
