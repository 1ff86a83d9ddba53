/*
 * Wraps two delegates as a WPF command and passes the command parameter straight to each of them.
 * Both delegates are called without null checks. CanExecuteChanged discards its handlers, so no
 * change notice is ever raised.
 */
using System;
using System.Windows.Input;

namespace ScriptEditorViewModels.ViewModels
{
    public class ScriptParameterCommand : ICommand
    {
        private readonly Predicate<object> _canExecute;
        private readonly Action<object>    _execute;

        public ScriptParameterCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute    = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => _canExecute.Invoke(parameter);

        public void Execute(object parameter)
        {
            _execute.Invoke(parameter);
        }
    }
}
