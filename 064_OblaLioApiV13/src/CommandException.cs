using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// An exception whose message is displayed in the window status bar, e.g.,
    /// when a command cannot be completed.
    /// </summary>
    [Serializable]
    public class CommandException : Exception
    {
        readonly StatusMessageType messageType;
        readonly TaskShim taskShim;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandException"/>
        /// class with serialized data.
        /// </summary>
        protected CommandException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Restores the fields written by GetObjectData so the exception keeps them when it
            // crosses a boundary.
            messageType = info.GetValue<StatusMessageType>("messageType");
            taskShim = info.GetValue<TaskShim>("taskShim");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Key names must match those read in the serialization constructor.
            info.AddValue("messageType", messageType);
            info.AddValue("taskShim", taskShim);
        }

        /// <summary>
        /// The type of the message.
        /// </summary>
        public StatusMessageType MessageType { get { return messageType; } }

        internal TaskShim TaskShim { get { return taskShim; } }
    }
}
