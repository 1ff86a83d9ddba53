/*
 * Changes a script parameter's value with undo support. Execute skips the change when the old and
 * new values parse to the same code. Otherwise it clears tracked dependencies below the parameter,
 * replaces the value itself, and runs the command only on success. The command's Apply then
 * registers an undo action that writes the old value back and cleans up parameters and groups.
 * When a start block is given, it also records the undo state of each following block up to a stop
 * block.
 */
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Commands
{
    public class ChangeParameterValueCommand : ICommand, OblaLio.IReplayCommand, ISkipDCMSolveCommand
    {
        /// <summary>
        /// Holds a moniker rather than the parameter and resolves it against the stored context at
        /// apply time. If the moniker no longer resolves, Apply does nothing.
        /// </summary>
        public class ChangeMainBlockParameterUndoAction : IFeatureTrackUndoAction
        {
            private readonly IFeatureTrackMoniker<IScriptParameter> _parameterMoniker;
            private readonly IExpressionValue _oldValue;
            private readonly IExpressionValue _newValue;
            private readonly IFeatureTrackBlockContext _context;

            public ChangeMainBlockParameterUndoAction(IFeatureTrackMoniker<IScriptParameter> parameterMoniker, IExpressionValue oldValue, IExpressionValue newValue, IFeatureTrackBlockContext context)
            {
                _parameterMoniker = parameterMoniker;
                _oldValue = oldValue;
                _newValue = newValue;
                _context = context;
            }

            public void Apply()
            {
                if (_parameterMoniker.TryTypedResolve(_context, out var parameter))
                {
                    parameter.TryReplaceValue(_newValue, _context);
                }
            }

            public IUndoAction GetRedoAction()
            {
                // Swapping the two values gives an action that reapplies the value this one
                // replaced.
                return new ChangeMainBlockParameterUndoAction(_parameterMoniker,_newValue,_oldValue,_context);
            }
        }

        private readonly IFeatureTrackMoniker<IScriptParameter> _parameterMoniker;
        private readonly IExpressionValue _oldValue;
        private readonly IExpressionValue _newValue;
        private readonly IFeatureTrackBlockContext _context;
        private readonly IFeatureTrackBlockManager _manager;
        private readonly IFeatureTrackBlockViewModel _model;
        private readonly IFeatureTrackBlockViewModel _regenerateTo;
        private readonly bool _cleanUpParamsAfter;

        private ChangeParameterValueCommand(IFeatureTrackMoniker<IScriptParameter> parameterMoniker, IExpressionValue oldValue, IExpressionValue newValue, IFeatureTrackBlockContext context, IFeatureTrackBlockManager manager, IFeatureTrackBlockViewModel model = null, IFeatureTrackBlockViewModel regenerateTo = null, bool cleanUpParamsAfter = false)
        {
            _parameterMoniker = parameterMoniker;
            _oldValue = oldValue;
            _newValue = newValue;
            _context = context;
            _manager = manager;
            _regenerateTo = regenerateTo;
            _cleanUpParamsAfter = cleanUpParamsAfter;

            _model = model;
            Name = Properties.Resources.BlockChangeParameter;
        }

        public bool IsAborted => false;

        public string Name { get; }

        public void Apply()
        {
            // The action's constructor takes (old, new), so passing _newValue first yields an
            // action whose Apply writes back _oldValue. Apply never sets the value itself, because
            // Execute has already replaced it.
            var command = new ChangeMainBlockParameterUndoAction(_parameterMoniker, _newValue, _oldValue, _context);
            UndoManagerBase.Instance.AddUndoAction(command);
            _manager.CleanUpParametersAndGroups();
            // Without a model, only the cleanup runs, also when a stop block is given, as there
            // is no block to walk from.
            if (_model == null)
            {
                return;
            }

            // Blocks are walked in flattened forward order from _model. The walk stops before
            // _regenerateTo, and covers every returned block if _regenerateTo never appears.
            var blocks = _model.GetForwardFlattened(false, false, true);

            foreach (var block in blocks)
            {
                if (block == _regenerateTo)
                {
                    break;
                }

                if (block is IOblaLioFeatureTrackBlockViewModel spaceblock)
                {
                    // Each later block's current undo state is wrapped in a
                    // SetModelStateUndoAction, applied, and its redo registered with the session.
                    // Blocks without an undo state are skipped.
                    var undoState = ((IFeatureTrackUpdateable)spaceblock)?.GetUndoState();
                    if (undoState != null)
                    {
                        var setModelStateCommand = new SetModelStateUndoAction(undoState, undoState.ModelState, undoState.BlockState);
                        setModelStateCommand.Apply();
                        Session.Current.AddUndoAction(setModelStateCommand.GetRedoAction());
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

        public void Prepare()
        {
            
        }

        public static void Execute(IScriptParameter parameter, IExpressionValue newValue, IFeatureTrackBlockViewModel model = null, IFeatureTrackBlockViewModel regenerateTo = null, bool cleanUpParamsAfter = false)
        {
            var oldValue = parameter.Value;
            var context = Session.Current.ScriptingContext.ActiveContext;
            var manager = Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager;

            // Example: both values parse to the code x+1 and the new value is not a primitive
            // holding an ICustomInput, so nothing happens. A custom input is reapplied even when
            // its code is unchanged.
            if (oldValue is IParsedNode oldNode && newValue is IParsedNode newNode && oldNode.Code == newNode.Code &&
                (!(newValue is IPrimitiveExpressionValue primitiveValue) || !(primitiveValue.Value is ICustomInput)))
            {
                // Nothing changed, so no need to execute command
                return;
            }

            // Dependencies below the parameter, and below its owning block parameter if there is
            // one, are removed before the value changes.
            context.BlockDependencyTracker.RemoveDown(parameter.Moniker);
            if (parameter.Parent is IScriptBlockParameter param)
            {
                context.BlockDependencyTracker.RemoveDown(param.Moniker);
            }

            // If the replacement fails, no command runs and no undo entry is made.
            if (!parameter.TryReplaceValue(newValue, context))
            {
                return;
            }

            // The command gets the old value and context captured here, so its undo action
            // resolves the parameter in the same context that was used for the replacement.
            Session.Current.ExecuteCommand(new ChangeParameterValueCommand(parameter.Moniker as IFeatureTrackMoniker<IScriptParameter>, oldValue, newValue, context, manager, model, regenerateTo, cleanUpParamsAfter));
        }
    }
}
