namespace OblaLio.Api.V22
{
    /// <summary>
    /// The context of a command's execution, as V23's ExecutionContext is written, over the
    /// program's UICommand.
    /// </summary>
    public class ExecutionContext : KeepAliveObject
    {
        readonly OblaLio.UICommands.UICommand command;

        internal ExecutionContext(OblaLio.UICommands.UICommand command, bool replay, bool nested)
        {
            this.command = command;
            this.IsReplay = replay;
            this.IsNested = nested;
        }

        /// <summary>
        /// The data the command was executed with (any Tag that is not a string reads as null).
        /// </summary>
        public string Data
        {
            get { return command.Tag as string; }
            set { command.Tag = value; }
        }

        /// <summary>
        /// True when the command runs from a journal replay.
        /// </summary>
        public bool IsReplay { get; internal set; }

        /// <summary>
        /// True when the command runs inside another API command.
        /// </summary>
        public bool IsNested { get; internal set; }
    }
}
