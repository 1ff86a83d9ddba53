using System;
using System.Collections.Generic;
using OblaLio.Commands;

namespace OblaLio.SessionCore
{
    /// <summary>
    /// Status message tied to a command, with optional evaluated objects, an exception and a
    /// display hint.
    /// </summary>
    public class CommandStatusEventArgs : StatusEventArgs
    {
        private readonly ICommand command;

        /// <summary>
        /// Initializes a new instance of the CommandStatusEventArgs class with the default values.
        /// </summary>
        public CommandStatusEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CommandStatusEventArgs class.
        /// </summary>
        /// <param name="message">The status message.</param>
        public CommandStatusEventArgs(string message)
            : base(message)
        {
        }

        /// <summary>
        /// No command is set here, so Command returns null.
        /// </summary>
        public CommandStatusEventArgs(string message, ICollection<IEvaluation> statusObjects)
            : base(message)
        {
            this.StatusObjects = statusObjects;
        }

        /// <summary>
        /// The base gets a null third argument; only the message and type are forwarded.
        /// </summary>
        public CommandStatusEventArgs(string message, StatusMessageType type, ICollection<IEvaluation> statusObjects)
            : base(message, type, null)
        {
            this.StatusObjects = statusObjects;
        }

        public CommandStatusEventArgs(ICommand command, string message, Exception exception = null)
            : base(message)
        {
            this.command = command;
            this.Exception = exception;
        }

        /// <summary>
        /// Chains with a null exception, then sets the real one, so the stored exception is the one
        /// passed in.
        /// </summary>
        public CommandStatusEventArgs(ICommand command, string message, ICollection<IEvaluation> statusObjects, Exception exception = null)
            : this(command, message, null)
        {
            this.StatusObjects = statusObjects;
            this.Exception = exception;
        }

        public ICommand Command
        {
            get { return this.command; }
        }


        /// <summary>
        /// Settable after construction, so a handler may replace the collection; it may be null.
        /// </summary>
        public ICollection<IEvaluation> StatusObjects { get; set; }

        /// <summary>
        /// An empty <see cref="CommandStatusEventArgs"/> object.
        /// </summary>
        public static readonly CommandStatusEventArgs Empty = new CommandStatusEventArgs();

        /// <summary>
        /// Specifies whether the status is of a purely informative nature.
        /// </summary>
        public enum NotificationType
        {
            /// <summary>
            /// This message is fully informative.
            /// </summary>
            Full,

            /// <summary>
            /// This message can be reduced to balloon text to notify the user of the message.
            /// </summary>
            Balloon,

            /// <summary>
            /// This message does not need to be displayed.
            /// </summary>
            None,

            /// <summary>
            /// A purely informative message: the same as <see cref="Full"/>.
            /// </summary>
            Information = Full,

            /// <summary>
            /// A message shown as a toast: the same as <see cref="Balloon"/>.
            /// </summary>
            Toast = Balloon,

            /// <summary>
            /// A message shown in a fly-out.
            /// </summary>
            FlyOuts = 3,

            /// <summary>
            /// The message of a command that completed.
            /// </summary>
            Complete = 4,

            /// <summary>
            /// The message of a command that was aborted.
            /// </summary>
            Aborted = 5
        }

        /// <summary>
        /// Defaults to Full, the first enum member, when never set.
        /// </summary>
        private CommandStatusEventArgs.NotificationType notification;

        public CommandStatusEventArgs.NotificationType Notification
        {
            get
            {
                return this.notification;
            }
            set
            {
                this.notification = value;
            }
        }

        /// <summary>
        /// Null unless a command-taking constructor received an exception.
        /// </summary>
        public Exception Exception { get; private set; }

    }
}
