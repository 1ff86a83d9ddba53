using RalvoLio.ViewModels.Script;
using RalvoLio.ViewModels;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;

namespace OblaLio.Scripting.Replay.Commands
{
    /// <summary>
    /// Class for performing the ChangeParameterValueCommand. 
    /// </summary>
    public partial class ChangeParameterValueCommand : ICommand, OblaLio.IReplayCommand
    {
        /// <summary>
        /// The ParameterMoniker.
        /// </summary>
        private readonly IFeatureTrackMoniker<IScriptParameter> _parameterMoniker;
        /// <summary>
        /// The OldValue.
        /// </summary>
        private readonly IExpressionValue _oldValue;
        /// <summary>
        /// The NewValue.
        /// </summary>
        private readonly IExpressionValue _newValue;
        /// <summary>
        /// The context.
        /// </summary>
        private readonly IFeatureTrackBlockContext _context;
        /// <summary>
        /// The Model.
        /// </summary>
        private readonly IFeatureTrackBlockViewModel _model;
        /// <summary>
        /// The block up to which the model is regenerated.
        /// </summary>
        private readonly IFeatureTrackBlockViewModel _regenerateTo;

        private ChangeParameterValueCommand(IFeatureTrackMoniker<IScriptParameter> parameterMoniker, IExpressionValue oldValue, IExpressionValue newValue, IFeatureTrackBlockContext context, IFeatureTrackBlockViewModel model, IFeatureTrackBlockViewModel regenerateTo)
        {
            _parameterMoniker = parameterMoniker;
            _oldValue = oldValue;
            _newValue = newValue;
            _context = context;
            _model = model;
            _regenerateTo = regenerateTo;
            Name = Properties.Resources.BlockChangeParameter;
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
            while (true)
            {
                // The undo action is created with newValue before oldValue, in the reverse of its
                // constructor order, so applying it for undo restores the old value.
                var undoAction = new ChangeMainBlockParameterUndoAction(_parameterMoniker, _newValue, _oldValue, _context);
                UndoManagerBase.Instance.AddUndoAction(undoAction);
                // With neither model nor regenerateTo, only the parameter undo is recorded. With
                // regenerateTo set but no model, there is no block to walk from, so likewise.
                if (_model is null)
                {
                    break;
                }

                foreach (IFeatureTrackBlockViewModel block in _model.GetForwardFlattened(false, false, true))
                {
                    // Blocks are walked forward from the model and the walk stops at regenerateTo,
                    // which is not included. With no regenerateTo, every block after the model is
                    // visited.
                    if (block == _regenerateTo) break;
                    var state = (block as IOblaLioFeatureTrackBlockViewModel)?.GetUndoState();
                    if (state is not null)
                    {
                        // The current state of each block is captured and applied, so undo can
                        // restore the model as it was after the change.
                        var setModelStateUndoAction = new SetModelStateUndoAction(state, state.ModelState, state.BlockState);
                        setModelStateUndoAction.Apply();
                        Session.Current.AddUndoAction(setModelStateUndoAction);
                    }
                }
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
        /// Executes the specified new value.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="model">The model.</param>
        /// <param name="regenerateTo">The block up to which the model is regenerated.</param>
        public static void Execute(IScriptParameter parameter, IExpressionValue newValue, IFeatureTrackBlockViewModel model = null, IFeatureTrackBlockViewModel regenerateTo = null)
        {
            while (true)
            {
                var currentValue = parameter.Value;
                var context = Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext;
                // An unchanged code string is skipped, except for custom inputs, whose code can
                // stay the same while their value changes.
                if (currentValue.Code == newValue.Code && !(newValue is IPrimitiveExpressionValue newPrimitive && newPrimitive.Value is ICustomInput))
                {
                    break;
                }

                // When the parameter rejects the value, no command is issued, so no undo entry is
                // left without a change behind it.
                if (!parameter.TryReplaceValue(newValue, context))
                {
                    break;
                }

                // The value is already replaced at this point. The command only records undo
                // state, and it keeps the value read before the replace as the old value.
                Session.Current.ExecuteCommand(new ChangeParameterValueCommand((parameter as IFeatureTrackObject).Moniker as IFeatureTrackMoniker<IScriptParameter>, currentValue, newValue, context, model, regenerateTo));
                break;
            }
        }

        /// <summary>
        /// Class for performing the ChangeMainBlockParameterUndoAction. 
        /// </summary>
        public class ChangeMainBlockParameterUndoAction : IFeatureTrackUndoAction
        {
            /// <summary>
            /// The ParameterMoniker.
            /// </summary>
            private readonly IFeatureTrackMoniker<IScriptParameter> _parameterMoniker;
            /// <summary>
            /// The OldValue.
            /// </summary>
            private readonly IExpressionValue _oldValue;
            /// <summary>
            /// The NewValue.
            /// </summary>
            private readonly IExpressionValue _newValue;
            /// <summary>
            /// The context.
            /// </summary>
            private readonly IFeatureTrackBlockContext _context;

            /// <summary>
            /// Initializes a new instance of the <see cref="ChangeMainBlockParameterUndoAction"/> class.
            /// </summary>
            /// <param name="parameterMoniker">The parameter moniker.</param>
            /// <param name="oldValue">The old value.</param>
            /// <param name="newValue">The new value.</param>
            /// <param name="context">The context.</param>
            public ChangeMainBlockParameterUndoAction(IFeatureTrackMoniker<IScriptParameter> parameterMoniker, IExpressionValue oldValue,
                IExpressionValue newValue, IFeatureTrackBlockContext context)
            {
                _parameterMoniker = parameterMoniker;
                _oldValue = oldValue;
                _newValue = newValue;
                _context = context;
            }

            /// <summary>
            /// Applies this instance.
            /// </summary>
            public void Apply()
            {
                // The parameter is looked up again through its moniker, because the object may
                // have been rebuilt since the change. If it cannot be found, the action does
                // nothing.
                if (_parameterMoniker.TryTypedResolve(_context, out var parameter))
                {
                    parameter.TryReplaceValue(_newValue, _context);
                }
            }

            /// <summary>
            /// Gets the redo action.
            /// </summary>
            /// <returns>The redo action.</returns>
            public IUndoAction GetRedoAction()
            {
                // The redo action is this action with the two values swapped, so repeated undo and
                // redo alternate between the two values.
                return new ChangeMainBlockParameterUndoAction(_parameterMoniker, _newValue, _oldValue, _context);
            }
        }
    }
}
