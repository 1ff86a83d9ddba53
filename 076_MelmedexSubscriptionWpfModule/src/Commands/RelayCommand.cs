/*
 * Wraps an execute delegate and an optional can-execute predicate as a WPF command, so view models
 * can bind buttons to their private handlers.
 */
using System;
using System.Windows.Input;

namespace Melmedex.Subscription.Wpf.Module.Commands
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }


        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            this._execute = execute ?? throw new ArgumentNullException("execute");
            this._canExecute = canExecute;
        }

        /// <summary>
        /// Subscribers are attached to CommandManager.RequerySuggested, so WPF calls CanExecute
        /// again on its own input and focus changes rather than on an explicit notification.
        /// </summary>
        public event System.EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled.
            return this._canExecute == null || this._canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            this._execute(parameter);
        }
    }
}
