using OblaLio.Commands;
using OblaLio;
using OblaLio.Scripting;
namespace Melmedex.HistoryTracking.Commands
{
    /// <summary>
    /// This is a do-nothing command that is used only to populate
    /// the command manager log.
    /// </summary>
    public class EmptyCommand : ICommand, ICommandBase, IEmptyCommand, IPlaceHolderCommand
    {
        public EmptyCommand(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// Always false, so the command is never treated as aborted and its history entry is kept.
        /// </summary>
        public bool IsAborted
        {
            get { return false; }
        }

        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Recording an undo step on apply is what makes this command appear in the command
        /// history; the command itself changes nothing in the model.
        /// </summary>
        public void Apply()
        {
            UndoManagerBase.Instance.AddUndoAction(new EmptyAction(), default(UndoActionType));
        }

        public void Complete() { }
        public void Finally(bool succeeded) { }
        public void Prepare() { }

        /// <summary>
        /// Do-nothing undo action.
        /// </summary>
        private class EmptyUndoAction : IUndoAction
        {
            public EmptyUndoAction() { }

            public void Apply() { }

            /// <summary>
            /// Undoing does nothing, so the same instance serves as its own redo action.
            /// </summary>
            public IUndoAction GetRedoAction()
            {
                return this;
            }
        }
    }
}
