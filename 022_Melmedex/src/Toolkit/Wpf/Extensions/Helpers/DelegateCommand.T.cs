using System;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.Extensions.Helpers
{
    /// <summary>
    /// A command that calls delegates: <see cref="Execute"/> runs the execute method with the parameter as
    /// <typeparamref name="T"/>, <see cref="CanExecute"/> asks the can-execute method (true without one).
    /// WPF asks again whenever it requeries its commands.
    /// </summary>
    /// <typeparam name="T">The type of the command parameter.</typeparam>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;

        /// <summary>
        /// Creates an instance of <see cref="DelegateCommand{T}"/> that can always execute.
        /// </summary>
        /// <param name="executeMethod">The method to execute.</param>
        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="DelegateCommand{T}"/>.
        /// </summary>
        /// <param name="executeMethod">The method to execute.</param>
        /// <param name="canExecuteMethod">The method that tells whether the command can execute; null for always.</param>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecuteMethod = canExecuteMethod;
        }

        /// <summary>
        /// Occurs when WPF requeries whether commands can execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Gets whether the command can execute with <paramref name="parameter"/>.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return _canExecuteMethod == null || _canExecuteMethod((T)parameter);
        }

        /// <summary>
        /// Runs the execute method with <paramref name="parameter"/>.
        /// </summary>
        public void Execute(object parameter)
        {
            _executeMethod((T)parameter);
        }
    }
}
