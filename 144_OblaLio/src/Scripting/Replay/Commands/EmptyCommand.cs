/*
 * A placeholder command whose only effect on Apply is to push an empty action to the shared undo
 * manager, so it still takes up one undo step.
 */
using OblaLio.Commands;

namespace OblaLio.Scripting.Replay.Commands
{
    public class EmptyCommand : ICommand, IEmptyCommand, IPlaceHolderCommand
    {
        public EmptyCommand(string name)
        {
            Name = name;
        }

        #region ICommand Members

        public bool IsAborted => false;

        public string Name { get; private set; }

        public void Apply()
        {
            UndoManagerBase.Instance.AddUndoAction(new EmptyAction());
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// An undo action with an empty Apply whose redo action is itself, so undoing and redoing
        /// it both change nothing.
        /// </summary>
        private class EmptyUndoAction : IUndoAction
        {
            public void Apply()
            {
                
            }

            public IUndoAction GetRedoAction()
            {
                return this;
            }
        }

        #endregion

        public void Prepare()
        {
        }
    }
}
