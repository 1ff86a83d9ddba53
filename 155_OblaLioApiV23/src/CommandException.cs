using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// An exception whose message is displayed in the window status bar, e.g.,
    /// when a command cannot be completed.
    /// </summary>
    [Serializable]
    public class CommandException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandException"/>
        /// class.
        /// </summary>
        public CommandException()
        {
            // No task shim here, so Message returns an empty string for this constructor.
            messageType = StatusMessageType.Information;
            taskShim = null;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandException"/>
        /// class with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the
        /// reason for the exception.</param>
        /// <param name="messageType">The type of the message.</param>
        public CommandException(string message, StatusMessageType messageType)
            : this(message, messageType, null)
        { }
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandException"/>
        /// class with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the
        /// reason for the exception.</param>
        /// <param name="messageType">The type of the message.</param>
        /// <param name="task">The resolution task to display.</param>
        public CommandException(string message, StatusMessageType messageType, Task task)
            : base(message)
        {
            // A message is required whenever a message type is given.
            Argument.StringIsNotEmpty("message", message);

            this.messageType = messageType;
            // A null task is replaced by an empty task, so taskShim is always set and Message
            // returns the real text.
            taskShim = new TaskShim(task ?? new Task(OblaLio.SessionCore.EmptyTask.Default));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandException"/>
        /// class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object
        /// data.</param>
        /// <param name="context">The contextual information about the source
        /// or destination.</param>
        protected CommandException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Restores the fields written by GetObjectData so the exception keeps them when it
            // crosses a boundary.
            messageType = info.GetValue<StatusMessageType>("messageType");
            taskShim = info.GetValue<TaskShim>("taskShim");
        }

        /// <summary>
        /// Gets the <see cref="SerializationInfo"/> with information about the
        /// exception.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds
        /// the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that
        /// contains contextual information about the source or
        /// destination.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Key names must match those read in the serialization constructor.
            info.AddValue("messageType", messageType);
            info.AddValue("taskShim", taskShim);
        }

        /// <summary>
        /// Gets the error message that explains the reason for the exception.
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
