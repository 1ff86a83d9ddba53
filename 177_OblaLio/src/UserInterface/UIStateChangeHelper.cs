namespace OblaLio.UserInterface
{
    /// <summary>
    /// Records a change of a tool's UI state in the current undo step, so undo and redo bring the
    /// state back through <see cref="IUndoableState{TState}.RestoreState"/>.
    /// </summary>
    public static class UIStateChangeHelper
    {
        /// <summary>
        /// Undo restores oldState on target; its redo restores newState.
        /// </summary>
        public static void AddUIStateUndoAction<TState>(this IUndoableState<TState> target, TState oldState, TState newState) where TState : IUIState
        {
            UndoManagerBase.Instance.AddUndoAction(new UIStateUndoAction<TState>(target, oldState, newState));
        }

        /// <summary>
        /// Records a change of the state made while a tool works (not after a command completed),
        /// in the current undo step: undo restores oldState on target, redo restores newState.
        /// </summary>
        public static void RecordUIStateUndoAction<TState>(this IUndoableState<TState> target, TState oldState, TState newState) where TState : IUIState
        {
            UndoManagerBase.Instance.AddUndoAction(new UIStateUndoAction<TState>(target, oldState, newState), UndoActionType.Command);
        }

        /// <summary>
        /// Makes a change of the state and records it in the current undo step: the state before the
        /// change is what undo restores, the state after it what redo restores.
        /// </summary>
        public static void ApplyUIStateUndoAction<TState>(this IUndoableState<TState> target, System.Action change) where TState : IUIState
        {
            TState oldState = target.GetState();
            change();
            AddUIStateUndoAction(target, oldState, target.GetState());
        }

        private sealed class UIStateUndoAction<TState> : IUndoAction where TState : IUIState
        {
            private readonly IUndoableState<TState> target;
            private readonly TState state;
            private readonly TState redoState;

            public UIStateUndoAction(IUndoableState<TState> target, TState state, TState redoState)
            {
                this.target = target;
                this.state = state;
                this.redoState = redoState;
            }

            public IUndoAction GetRedoAction()
            {
                return new UIStateUndoAction<TState>(target, redoState, state);
            }

            public void Apply()
            {
                target.RestoreState(state);
            }
        }
    }
}
