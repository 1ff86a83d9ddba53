/*
 * Turns a script parameter into a new block in the feature track and points the parameter at that
 * block. Execute is the entry point. It may undo the target view's run when the parameter cannot
 * be evaluated, runs an AddAndSetParameterCommand through the session, and in ValueName mode then
 * redoes from the block that was active before. Apply creates a parameter or variable block
 * through TryCreateBlock and inserts it after the previous parameter block. It then replaces the
 * parameter's value with an expression naming that block and re-records the state of the blocks
 * after the view. CreateUpdateLoopCommand calls Execute in ValueName mode, then inserts a custom
 * block script that builds and runs an updater over the new expression block.
 */
namespace OblaLio.Scripting.Replay.Commands
{
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using OblaLio.Commands;
    using OblaLio.UserInterface;
    using OblaLio.ViewModels.Script;
    using RalvoLio.ViewModels;
    using RalvoLio.ViewModels.Script;
    using TypeDerivationContracts.Expressions;
    using OblaLio.Commands.FeatureTracking;
    using ScriptValueTypeHelper = OblaLio.ViewModels.Script.ScriptValueTypeHelper;
    using InsertCustomBlockCommand = Melmedex.HistoryTracking.Commands.InsertCustomBlockCommand;
    using IOblaLioReplayRunManager = Melmedex.Tracking.Managers.IOblaLioReplayRunManager;

    public partial class AddAndSetParameterCommand : ICommand, ICommandBase, OblaLio.IReplayCommand
    {
        /// <summary>
        /// Always false, so this command is never reported as aborted.
        /// </summary>
        public bool IsAborted => false;
        public string Name { get; }

        private readonly IFeatureTrackBlockContext _context;
        private readonly IFeatureTrackManager _manager;
        private readonly IScriptParameter _parameter;
        private readonly IFeatureTrackBlockViewModel _view;
        /// <summary>
        /// The new block is inserted directly after this block.
        /// </summary>
        private readonly IFeatureTrackBlockViewModel _previousParameterBlock;
        /// <summary>
        /// ValueNumeric produces a parameter block and ValueName a variable block; any other value
        /// makes TryCreateBlock throw.
        /// </summary>
        private readonly OverrideType _type;

        /// <summary>
        /// Private, so instances come only from Execute, which wraps the session run with the undo
        /// and redo of the replay executor.
        /// </summary>
        private AddAndSetParameterCommand(IScriptParameter parameter, IFeatureTrackBlockViewModel view, IFeatureTrackBlockViewModel previousParameterBlock, IFeatureTrackManager manager, IFeatureTrackBlockContext context, OverrideType type)
        {
            _parameter = parameter;
            _view = view;
            _previousParameterBlock = previousParameterBlock;
            _manager = manager;
            _context = context;
            _type = type;
            Name = Properties.Resources.BlockCreateParameter;
        }

        public void Apply()
        {
            // If either the view or the block cannot be produced, the command throws before
            // anything is inserted or recorded.
            if (!TryCreateBlock(out IFeatureTrackBlockViewModel expressionBlockView,
                    out IBlockBase expressionBlock))
                throw CommandException.Create("Failed to create parameter block");

            // Captured before the insertion. When the preceding block already needs regeneration,
            // Apply stops right after the value change and skips the state update loop.
            var regenerateRequired = _view.PreviousBlock != null && _view.PreviousBlock.RegenerateRequired;
            IFeatureTrackBlockViewModel stopAt = null;
            if (_view.PreviousBlock != null && !_view.PreviousBlock.RegenerateRequired)
            {
                // stopAt is the first block in the whole flattened track, counted from the start
                // block, that needs regeneration. It stays null when there is no previous block or
                // the previous block needs regeneration; in that case the loop below runs to the
                // end.
                stopAt = _manager.StartBlock.GetForwardFlattened(true, false, false).FirstOrDefault(b => b.RegenerateRequired);
            }

            var createExpressionBlockCommand = new InsertBlockAction(expressionBlockView, expressionBlock, _previousParameterBlock, false, _manager, _context, false, false);
            createExpressionBlockCommand.Apply();

            // The expression block should always be run so that variables are created
            if (_type == OverrideType.ValueName)
                (expressionBlock as IExpressionBlock)?.__RunInsideCommand();

            // The insert's redo action goes on the undo stack as a block-level step, so the
            // insertion can be undone separately from the value change.
            UndoManagerBase.Instance.AddUndoAction(createExpressionBlockCommand.GetRedoAction(), UndoActionType.BlockBase);

            // The new value refers to the inserted block by its __Name, so after
            // ChangeParameterValueCommand the parameter reads from the block instead of from its
            // former literal code.
            if (!ExpressionValueFactory.Instance.TryCreate(_parameter, expressionBlock.__Name, null, out IExpressionValue expressionValue))
                throw CommandException.Create("Failed to create expression value");

            ChangeParameterValueCommand.Execute(_parameter, expressionValue);

            if (regenerateRequired)
                return;

            if (_type == OverrideType.ValueName)
            {
                // Regenerate the nested variable if it exists
                if (!(expressionBlockView is IOblaLioFeatureTrackBlockViewModel regenerateView))
                    return;

                // The Expression block that was just added should always run immediately after CreateParameterValue
                // so that the variables get generated. The RunComplete may remove the variable (e.g. invalid value, etc).
                // We cannot stop issuing the Run in the Command.Apply, because the script needs to run and come back once
                // before the CreateSmartVariable can return successfully to create the smart variable in scripting.
                var result = (regenerateView.Block as IExpressionBlock)?.__RunInsideCommand();
                // A null result, which occurs when the block is not an IExpressionBlock, is
                // reported as "unknown error". The failure only produces a status message, and
                // Apply continues.
                if (result == null || !result.Success)
                {
                    ApplicationManager.Application.ReportStatus($"Unable to create variable: {result?.ErrorMessage ?? "unknown error"}",
                        StatusMessageType.Error, null);
                }

                // Empty undo steps let the run completion be processed without adding entries to
                // history.
                regenerateView.OnRunComplete(new EmptyFeatureTrackUndoStep(true), new EmptyFeatureTrackUndoStep(true), true);
                regenerateView.Refresh(false);
                // If the variable block is not valid after the refresh, for example because the
                // run removed its variable, the forward state update is skipped.
                if (regenerateView.State != UndoState.Valid)
                    return;
            }

            // Each OblaLio block after _view has its current model and block state re-applied as
            // an undo action and recorded in the session. Blocks without undo state are skipped,
            // and the walk stops at stopAt.
            foreach (var block in _view.GetForwardFlattened(false, false, true))
            {
                if (block == stopAt)
                    break;

                var undoState = (block as IOblaLioFeatureTrackBlockViewModel)?.GetUndoState();
                if (undoState == null)
                    continue;

                var undoAction = new SetModelStateUndoAction(undoState, undoState.ModelState, undoState.BlockState);
                undoAction.Apply();
                Session.Current.AddUndoAction(undoAction);

                // When overriding the expression (Adding a parameter) make sure Parameters stays selected
                if (_type != OverrideType.ValueName)
                    MainForm.SelectReplayParameterPanel();
            }
        }

        public static void Execute(IScriptParameter parameter, IFeatureTrackBlockViewModel view,
            IFeatureTrackBlockViewModel previousParameterBlock, IFeatureTrackManager manager,
            IFeatureTrackBlockContext context, OverrideType type)
        {
            // Same condition as regenerateRequired in Apply, evaluated before the command changes
            // the track.
            var skipRefresh = view.PreviousBlock != null && view.PreviousBlock.RegenerateRequired;
            // Captured before the command runs, so Redo restarts from the block that was active
            // beforehand.
            var manualRefresh = manager.ActiveBlock;
            // We are unable to properly run this parameter because of dependencies.
            // Revert the block to ensure that the status of the tree remains as it was previously.
            if (!skipRefresh && type == OverrideType.ValueName && !CanEvaluate(parameter))
                ((manager.RunManager as IOblaLioReplayRunManager) as IReplayBlockExecutor)?.Undo(view as IFeatureTrackUpdateable, false);

            var command = new AddAndSetParameterCommand(parameter, view, previousParameterBlock, manager, context, type);
            Session.Current.ExecuteCommand(command);

            // Redo runs only in ValueName mode and only when the preceding block did not need
            // regeneration.
            if (skipRefresh || type != OverrideType.ValueName)
                return;

            ((manager.RunManager as IOblaLioReplayRunManager) as IReplayBlockExecutor)?.Redo(manualRefresh as IFeatureTrackUpdateable);
        }

        /// <summary>
        /// Complete, Finally and Prepare do nothing; all of the work happens in Apply.
        /// </summary>
        public void Complete() { }

        public void Finally(bool succeeded) { }
        public void Prepare()
        {
        }

        /// <summary>
        /// Returns true only when the factory succeeds and both outputs are non-null. A block can
        /// be set while the view is null, and the result is then still false.
        /// </summary>
        private bool TryCreateBlock(out IFeatureTrackBlockViewModel view, out IBlockBase block)
        {
            view = null;
            block = null;

            var moniker = _parameter.Moniker;
            // With no moniker, blockBase is null, the code substitution uses "self" and the
            // display name starts with ": ".
            var blockBase = moniker == null ? null : ScriptBlockHelper.GetBlock(moniker, _context);

            blockBase?.__ScriptMoniker.GetBlockMoniker().Resolve(_context);
            var blockName = blockBase?.__Name;
            if (string.IsNullOrEmpty(blockName))
                blockName = "self";

            // Example: a block named "Line1" and a parameter "start point" give "Line1: Start
            // Point" under a culture that capitalises each word.
            string name = (blockBase?.__Name ?? string.Empty) + ": " + Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(_parameter.Name);

            switch (_type)
            {
                case OverrideType.ValueNumeric:
                    // "self." in the parameter's code is rewritten to the owning block's name, so
                    // the new block refers to that block explicitly.
                    if (!_context.BlockFactory.TryCreateParameterBlock(ReplaceSelf(_parameter.Value.Code, blockName), name, blockBase, out IFeatureTrackBlockViewBase viewBase, out block))
                        return false;

                    view = viewBase as IFeatureTrackBlockViewModel;
                    return view != null && block != null;
                case OverrideType.ValueName:
                    // A variable block is named with the raw parameter name, not the title-cased
                    // display name.
                    if (!_context.BlockFactory.TryCreateVariableBlock(ReplaceSelf(_parameter.Value.Code, blockName), _parameter.Name, out IFeatureTrackBlockViewBase blockView, out block))
                        return false;

                    view = blockView as IFeatureTrackBlockViewModel;
                    return view != null && block != null;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static string ReplaceSelf(string code, string replacement)
        {
            // The match includes one preceding character that must be neither a word character nor
            // a dot, so "myself.x" and "a.self.x" stay unchanged. Example: "(self.W) + a.self.H"
            // with "Box1" becomes "(Box1.W) + a.self.H".
            return Regex.Replace(code, @"(^|[^\w\.])self\.", m => m.Value.Replace("self", replacement));
        }

        private static bool CanEvaluate(IScriptParameter parameter)
        {
            // Null dependencies count as not evaluable, and so does any non-empty dependency list.
            if (parameter == null || parameter.Value == null || parameter.Dependencies == null || parameter.Dependencies.Count > 0)
                return false;

            // Don't allow to create variables out of selection
            if (parameter.Value?.Type != null && typeof(IScriptSelectionBase).IsAssignableFrom(parameter.Value.Type))
                return false;

            // A non-composite value that passed the checks above is evaluable.
            if (!(parameter.Value is ICompositeValue composite))
                return true;

            var parameters = composite.Parameters;
            if (parameters == null)
                return false;

            // Recursive check: every nested parameter must pass the same rules. An empty list
            // passes, because All is true on an empty sequence.
            return parameters.All(CanEvaluate);
        }
    }

    /// <summary>
    /// Creates a variable block for a parameter and then wraps it in an inserted custom block that
    /// drives updates of the variable.
    /// </summary>
    public class CreateUpdateLoopCommand : ICommand, ICommandBase, OblaLio.IReplayCommand
    {
        public string Name { get; } = "Create Update Loop";

        private readonly IScriptParameter _p;
        private readonly IFeatureTrackBlockViewModel _prev;
        private readonly IFeatureTrackBlockViewModel _updateable;
        private readonly IFeatureTrackManager _manager;
        public CreateUpdateLoopCommand(IScriptParameter p, IFeatureTrackBlockViewModel prev, IFeatureTrackBlockViewModel updateable, IFeatureTrackManager manager)
        {
            _p = p;
            _prev = prev;
            _updateable = updateable;
            _manager = manager;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // The ValueName mode inserts the variable block directly after _prev, which the next
            // line relies on when it reads _prev.NextBlock.
            AddAndSetParameterCommand.Execute(_p, _updateable, _prev,
                _manager, Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext,
                OverrideType.ValueName);

            var expressionBlock = _prev.NextBlock as IOblaLioFeatureTrackBlockViewModel;
            // The target is _updateable when it is not valid and otherwise the active block. It is
            // then raised to its topmost parent, and the custom block is inserted relative to that
            // root.
            IFeatureTrackBlockViewModel parent = _updateable.State != UndoState.Valid ? _updateable : _manager.ActiveBlock as IOblaLioFeatureTrackBlockViewModel;
            while (parent?.Parent != null)
                parent = parent.Parent;

            // Nothing is inserted when no root is found or the block after _prev is not an OblaLio
            // view.
            if (parent == null || expressionBlock == null)
                return;

            var script = new System.Text.StringBuilder();

            // Label and icon
            script.AppendLine($"# Block Name Update {expressionBlock.Block.__Name}");
            script.AppendLine("# Block Image ArrowClockwiseIcon");
            script.AppendLine("# Start Parameters");

            var expressionBlockOverride = expressionBlock.Block as IExpressionBlock;
            var valueTypeOverride = expressionBlockOverride?.__ValueTypeOverride;
            // An explicit value type override on the expression block takes precedence; otherwise
            // the type comes from the parameter's numerical expression value, if it has one.
            var valueType = valueTypeOverride.HasValue
                ? ScriptValueTypeHelper.GetExternal(valueTypeOverride).GetOptionValueType()
                : (expressionBlockOverride?.__Parameter?.Parameter?.Value as INumericalExpressionValue)?.ValueType?.GetOptionValueType();

            // The step value is the literal "1". It is converted to display form only when a value
            // type is known.
            var value = "1";
            if (valueType != null)
                value = ExpressionHelper.ConvertToDisplay(Session.Current.ScriptingContext.ActiveEnvironment.ParseScript("1").GetExpression(1) as IExpression, ref valueType);

            // Example: with an expression block named "Var1" and a step of "1", the increment and
            // decrement expressions become "Var1 + 1" and "Var1 - 1".
            script.AppendLine($"self.Updater = ReplayInputHelper.GetCreateParameterUpdater(self, " +
                $"{expressionBlock.Block.__ScriptName}, True, None, \"\", " +
                $"\"{expressionBlock.Block.__Name} + {value}\",  \"\", \"{expressionBlock.Block.__Name} - {value}\", 10, " +
                $"\"{expressionBlock.Block.__Name} + {value}\", {(_updateable as IFeatureTrackUpdateable)?.Block.__ScriptName})");

            // Closing tags
            script.AppendLine("# End Parameters");

            script.AppendLine($"self.Updater.Update()");

            // The custom block script is inserted relative to the root found above.
            InsertCustomBlockCommand.UndoAndExecute(parent, script.ToString(), _manager, false);

            // The block after the root is expanded so the inserted block's contents are visible.
            if (parent.NextBlock != null)
                parent.NextBlock.Expanded = true;
        }

        public void Complete() { }

        public void Finally(bool succeeded) { }

        public bool IsAborted { get; }
    }
}
