namespace Melmedex.Toolkit.Common.Extensions.Helpers
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// A command that calls delegates: <see cref="Execute"/> runs the execute method with the parameter as
    /// <typeparamref name="T"/>, <see cref="CanExecute"/> asks the can-execute method (true without one).
    /// </summary>
    /// <typeparam name="T">The type of the command parameter.</typeparam>
    public class SimpleDelegateCommand<T> : ICommand
    {
        private readonly Action<T> _executeMethod;
        private readonly Func<T, bool> _canExecuteMethod;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleDelegateCommand{T}"/> class that can always execute.
        /// </summary>
        /// <param name="executeMethod">The method to execute.</param>
        public SimpleDelegateCommand(Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleDelegateCommand{T}"/> class.
        /// </summary>
        /// <param name="executeMethod">The method to execute.</param>
        /// <param name="canExecuteMethod">The method that tells whether the command can execute; null for always.</param>
        public SimpleDelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            _canExecuteMethod = canExecuteMethod;
        }

        /// <summary>
        /// Occurs when whether the command can execute changed.
        /// </summary>
        public event EventHandler CanExecuteChanged;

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
