namespace Melmedex.Toolkit.Common.Extensions.Helpers
{
    using System;

    /// <summary>
    /// SimpleDelegateCommand.
    /// </summary>
    public class SimpleDelegateCommand : SimpleDelegateCommand<object>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:SimpleDelegateCommand"/> class.
        /// </summary>
        /// <param name="executeMethod">execute method.</param>
        public SimpleDelegateCommand(Action executeMethod)
            : base(_ => executeMethod())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SimpleDelegateCommand"/> class.
        /// </summary>
        /// <param name="executeMethod">execute method.</param>
        public SimpleDelegateCommand(Action<object> executeMethod)
            : base(executeMethod)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SimpleDelegateCommand"/> class.
        /// </summary>
        /// <param name="executeMethod">execute method.</param>
        /// <param name="canExecuteMethod">can execute method.</param>
        public SimpleDelegateCommand(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
            : base(executeMethod, canExecuteMethod)
        {
        }
    }
}
