/*
 * Adapts a parameterless action and a parameter-taking predicate to ICommand so a view can bind to
 * them; CanExecute passes its parameter through, while Execute drops it.
 */
using System;
using System.Windows.Input;

namespace ScriptEditorViewModels.ViewModels
{
    public class ScriptCommand : ICommand
    {
        #region Fields

        private readonly Predicate<object> _canExecute;
        private readonly Action _execute;

        #endregion

        #region Constructors

        public ScriptCommand(Action execute, Predicate<object> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged
        {
            // Handlers are discarded, so this command never signals that CanExecute has changed.
            add { }
            remove { }
        }

        #endregion

        #region Public Methods

        public bool CanExecute(object parameter) => _canExecute.Invoke(parameter);

        public void Execute(object parameter) => _execute.Invoke();

        #endregion
    }
}
