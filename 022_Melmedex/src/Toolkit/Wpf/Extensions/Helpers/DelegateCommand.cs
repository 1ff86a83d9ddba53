using System;

namespace Melmedex.Toolkit.Wpf.Extensions.Helpers
{
    /// <summary>
    /// Delegate command object without parameters.
    /// </summary>
    public class DelegateCommand : DelegateCommand<object>
    {
        /// <summary>
        /// Creates an instance of <see cref="DelegateCommand"/> with the given execute method.
        /// </summary>
        /// <param name="executeMethod"><see cref="Action"/> object.</param>
        public DelegateCommand(Action executeMethod)
            : base(p => { executeMethod.Invoke(); return; })
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="DelegateCommand"/> with the given execute method.
        /// </summary>
        /// <param name="executeMethod"><see cref="Action{T}"/> object.</param>
        public DelegateCommand(Action<object> executeMethod)
            : base(executeMethod)
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="DelegateCommand"/> with the given execute method.
        /// </summary>
        /// <param name="executeMethod"><see cref="Action{T}"/> object.</param>
        /// <param name="canExecuteMethod"><see cref="Func{T, TResult}"/> method to check if the command can execute.</param>
        public DelegateCommand(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
            : base(executeMethod, canExecuteMethod)
        {
        }
    }
}
