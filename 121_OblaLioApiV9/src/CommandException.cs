using System;
using System.Runtime.Serialization;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// An exception whose message is displayed in the window status bar, e.g.,
    /// when a command cannot be completed.
    /// </summary>
    [Serializable]
    public class CommandException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandException"/> class: no message is shown.
        /// </summary>
        public CommandException()
        {
            messageType = StatusMessageType.Information;
            taskShim = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandException"/> class with a specified message.
        /// </summary>
        /// <param name="message">The message that explains the reason for the exception.</param>
        /// <param name="messageType">The type of the message.</param>
        public CommandException(string message, StatusMessageType messageType)
            : this(message, messageType, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandException"/> class with a specified message
        /// and the task that resolves it.
        /// </summary>
        /// <param name="message">The message that explains the reason for the exception.</param>
        /// <param name="messageType">The type of the message.</param>
        /// <param name="task">The resolution task to display.</param>
        public CommandException(string message, StatusMessageType messageType, Task task)
            : base(message)
        {
            Argument.StringIsNotEmpty("message", message);

            this.messageType = messageType;
            // A null task is replaced by an empty task, so the shim is always set and Message gives the text.
            taskShim = new TaskShim(task ?? new Task(OblaLio.SessionCore.EmptyTask.Default));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandException"/> class with serialized data.
        /// </summary>
        protected CommandException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            messageType = (StatusMessageType)info.GetValue("messageType", typeof(StatusMessageType));
            taskShim = (TaskShim)info.GetValue("taskShim", typeof(TaskShim));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("messageType", messageType);
            info.AddValue("taskShim", taskShim);
        }

        /// <summary>
        /// Gets the message that explains the reason for the exception (empty when none was given).
        /// </summary>
        public override string Message { get { return taskShim == null ? string.Empty : base.Message; } }

        /// <summary>
        /// The type of the message.
        /// </summary>
        public StatusMessageType MessageType { get { return messageType; } }

        readonly StatusMessageType messageType;

        internal TaskShim TaskShim { get { return taskShim; } }
        readonly TaskShim taskShim;
    }
}
