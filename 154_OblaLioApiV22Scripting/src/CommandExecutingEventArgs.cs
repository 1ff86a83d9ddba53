using System;
using System.Drawing;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// The arguments of Command.Executing, as V23's are written.
    /// </summary>
    [Serializable]
    public class CommandExecutingEventArgs : EventArgs
    {
        internal CommandExecutingEventArgs(ExecutionContext context, Rectangle buttonRectangle)
        {
            Api.KeepAlive(context, true);
            this.Context = context;
            this.ButtonRectangle = buttonRectangle;
        }

        /// <summary>
        /// The context of the execution.
        /// </summary>
        public ExecutionContext Context { get; private set; }

        /// <summary>
        /// The screen rectangle of the button that was clicked.
        /// </summary>
        public Rectangle ButtonRectangle { get; private set; }
    }
}
