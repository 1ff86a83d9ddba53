/*
 * Inserts a new parameter or variable block into the feature track and binds a script parameter's
 * value to it as one command. Execute is the entry point. For runtime parameters that cannot be
 * evaluated, it first rolls the run back to the view, then runs the command, and afterwards redoes
 * to the block that was active. Apply builds the block through TryCreateBlock and inserts it after
 * the previous parameter block with an undo record. It then sets the parameter's value to an
 * expression naming the new block and runs runtime blocks. UpdateModelState then records model
 * states for the following blocks, up to the first one that already needed regeneration.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking;
using OblaLio.UserInterface;
using Melmedex.HistoryTracking.Properties;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;

namespace Melmedex.HistoryTracking.Commands
{
    public class AddAndSetParameterCommand : ICommand, ISkipDCMSolveCommand
    {
        private readonly IFeatureTrackBlockContext _context;
        private readonly IFeatureTrackManager _manager;
        private readonly IScriptParameter _parameter;
        private readonly IFeatureTrackBlockViewModel _view;
        private readonly IFeatureTrackBlockViewModel _previousParameterBlock;
        private readonly OverrideType _type;

        private AddAndSetParameterCommand(IScriptParameter parameter, IFeatureTrackBlockViewModel view, IFeatureTrackBlockViewModel previousParameterBlock, IFeatureTrackManager manager, IFeatureTrackBlockContext context, OverrideType type)
        {
            _parameter = parameter;
            _view = view;
            _previousParameterBlock = previousParameterBlock;
            _manager = manager;
            _context = context;
            _type = type;
            Name = Resources.BlockCreateParameter;
        }

        public bool IsAborted => false;
        public string Name { get; }

        public void Apply()
        {
            if (!TryCreateBlock(out IFeatureTrackBlockViewModel item, out IBlockBase block))
            {
                throw CommandException.Create("Failed to create parameter block");
            }

            // Read before insertion; when the block before the view already needed regeneration,
            // Apply stops after setting the value and skips the run, the model state updates and
            // the replay notification.
            var regenerateWasRequired = _view.PreviousBlock?.RegenerateRequired == true;

            // find the first block with regenerate required before inserting the new block
            var firstRegenerateWasRequired = _view.PreviousBlock != null && !_view.PreviousBlock.RegenerateRequired
                ? _manager.StartBlock.GetForwardFlattened(true, false, false).FirstOrDefault(b => b.RegenerateRequired)
                : null;

            var insertAction = new InsertBlockAction(
                item,
                block,
                _previousParameterBlock,
                false,
                _manager,
                _context,
                false,
                false);
            insertAction.Apply();

            if (_type == OverrideType.RuntimeParameter)
            {
                (block as IExpressionBlock)?.__RunInsideCommand();
            }

            UndoManagerBase.Instance.AddUndoAction(insertAction.GetRedoAction());

            // override the self block with parameter block for the value block we will add
            var previousSelfBlock = _context.BlockTracker.SelfBlock;
            // While the value is created, self resolves to the block named by the parameter's
            // moniker; the finally block puts the previous self block back even when creating or
            // changing the value throws.
            _context.BlockTracker.SelfBlock = ScriptBlockHelper.GetBlock(_parameter.Moniker, _context);
            try
            {
                // The value is an expression built from the new block's __Name, so the parameter's
                // new value refers to that block by name.
                if (!ExpressionValueFactory.Instance.TryCreate(_parameter, block.__Name, null, out var value))
                {
                    throw CommandException.Create("Failed to create expression value");
                }

                ChangeParameterValueCommand.Execute(_parameter, value);
            }
            finally
            {
                _context.BlockTracker.SelfBlock = previousSelfBlock;
            }

            if (_manager is IOblaLioFeatureTrackManager trackManager)
            {
                trackManager.Refresh(false);
            }

            if (regenerateWasRequired)
            {
                return;
            }

            // Runtime blocks are run again here. A failed run only reports a status message; the
            // block is then marked as run with empty undo steps and refreshed. Apply stops unless
            // its state ends up Valid.
            if (_type == OverrideType.RuntimeParameter)
            {
                var execBlock = item as IOblaLioFeatureTrackBlockViewModel;
                if (execBlock == null)
                {
                    return;
                }
                var res = (execBlock.Block as IExpressionBlock)?.__RunInsideCommand();
                if (res == null || !res.Success)
                {
                    OblaLio.ApplicationManager.Application.ReportStatus(
                        "Unable to create variable: " + (res?.ErrorMessage ?? "unknown error"),
                        StatusMessageType.Information,
                        null);
                }

                execBlock.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
                execBlock.Refresh(false);
                if (execBlock.State != RalvoLio.ViewModels.Script.UndoState.Valid)
                {
                    return;
                }
            }

            // Model states are recorded from _view forward, up to the block that needed
            // regeneration before the insert, or to the end when there was none.
            UpdateModelState(_view, firstRegenerateWasRequired);

            if (_type == OverrideType.RuntimeParameter)
            {
                return;
            }

            Session.Current.ScriptingContext.OnReplayParameterAdded();
        }

        /// <summary>
        /// Walks the flattened blocks after fromBlock and stops before toBlock; a null toBlock
        /// walks to the end. For each block with an undo state, it sets the model to the block
        /// state and records the reverse action, which puts the old ModelState back on undo.
        /// </summary>
        public static void UpdateModelState(IFeatureTrackBlockViewModel fromBlock, IFeatureTrackBlockViewModel toBlock)
        {
            var succeedingBlocks = fromBlock.GetForwardFlattened(false, false, true);
            foreach (var current in succeedingBlocks)
            {
                if (current == toBlock)
                {
                    break;
                }

                if ((current as IOblaLioFeatureTrackBlockViewModel)?.GetUndoState() is IFeatureTrackUndoState state)
                {
                    var modelStateUndoAction = new SetModelStateUndoAction(state, state.ModelState, state.BlockState);
                    modelStateUndoAction.Apply();
                    Session.Current.AddUndoAction(modelStateUndoAction.GetRedoAction());
                }
            }
        }

        public static void Execute(
          IScriptParameter parameter,
          IFeatureTrackBlockViewModel view,
          IFeatureTrackBlockViewModel previousParameterBlock,
          IFeatureTrackManager manager,
          IFeatureTrackBlockContext context,
          OverrideType type)
        {
            // The same check Apply makes, done before the command runs; together with the type, it
            // decides whether the run is rolled back before the command and redone after it.
            var regenerateWasRequired = view.PreviousBlock?.RegenerateRequired == true;
            var currentBlock = manager.ActiveBlock;

            //if the parameter cannot be evaluated roll the model back
            if (!regenerateWasRequired && type == OverrideType.RuntimeParameter && !CanEvaluate(parameter))
            {
                (manager.RunManager as Melmedex.Tracking.Managers.IOblaLioReplayRunManager)?.Undo(view as IFeatureTrackUpdateable, false);
            }

            var add = new AddAndSetParameterCommand(parameter, view, previousParameterBlock, manager, context, type);
            Session.Current.ExecuteCommand(add);

            // For runtime parameters with no pending regeneration, the run is redone to the block
            // that was active before the command, whether or not it was rolled back.
            if (regenerateWasRequired || type != OverrideType.RuntimeParameter)
            {
                return;
            }

            (manager.RunManager as Melmedex.Tracking.Managers.IOblaLioReplayRunManager)?.Redo(currentBlock as IFeatureTrackUpdateable);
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
        /// Creates the block without inserting it. Self references in the code point at the moniker
        /// block's name, or stay self when there is none. Parameters get the title-cased display
        /// name and variables get the parameter name. It succeeds only when the factory succeeds
        /// and returns both a view model and a block.
        /// </summary>
        private bool TryCreateBlock(out IFeatureTrackBlockViewModel view, out IBlockBase block)
        {
            view = null;
            block = null;

            var moniker = _parameter.Moniker;
            var block1 = moniker == null ? null : ScriptBlockHelper.GetBlock(moniker, _context);
            block1?.__ScriptMoniker.GetBlockMoniker().Resolve(_context);
            var target = block1?.__Name;
            if (string.IsNullOrEmpty(target))
            {
                target = "self";
            }

            // Title case follows the current thread culture, e.g. "wall thickness" becomes "Wall
            // Thickness"; a null display name gives an empty name.
            var name = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(_parameter.DisplayName ?? "");

            switch (_type)
            {
                case OverrideType.Parameter:
                    var res = _context.BlockFactory.TryCreateParameterBlock(
                        ReplaceSelf(_parameter.Code, target),
                        name,
                        block1,
                        out var q1,
                        out block);
                    if (!res)
                        return false;
                    view = q1 as IFeatureTrackBlockViewModel;
                    return view != null && block != null;
                case OverrideType.RuntimeParameter:
                    IFeatureTrackBlockViewBase q2;
                    var tmp = _context.BlockFactory.TryCreateVariableBlock(
                        ReplaceSelf(_parameter.Code, target),
                        _parameter.Name,
                        out q2,
                        out block);
                    if (!tmp)
                    {
                        return false;
                    }
                    view = q2 as IFeatureTrackBlockViewModel;
                    return view != null && block != null;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Replaces self. only at the start or after a character that is neither a word character
        /// nor a dot. With replacement Block1, "self.A + x.self.B" becomes "Block1.A + x.self.B",
        /// and "myself.C" is left as it is.
        /// </summary>
        public static string ReplaceSelf(string code, string replacement)
        {
            return Regex.Replace(code, @"(^|[^\w\.])self\.", m => m.Value.Replace("self", replacement));
        }

        /// <summary>
        /// A parameter is evaluable only when it has a value, a non-null and empty dependency list,
        /// and a value type that is not a selection. Composite values also need a non-null
        /// parameter list whose members are all evaluable, so an empty list counts as evaluable.
        /// </summary>
        private static bool CanEvaluate(IScriptParameter parameter)
        {
            if (parameter?.Value == null || parameter.Dependencies == null || parameter.Dependencies.Count > 0)
            {
                return false;
            }

            if (parameter.Value?.Type != null && typeof(IScriptSelectionBase).IsAssignableFrom(parameter.Value.Type))
            {
                //we cant evaluate selection objects
                return false;
            }

            if (!(parameter.Value is ICompositeValue composite))
            {
                return true;
            }

            var parameters = composite.Parameters;
            return parameters != null && parameters.All(CanEvaluate);
        }
    }
}
