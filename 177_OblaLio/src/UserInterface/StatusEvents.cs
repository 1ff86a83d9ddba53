/*
 * Status event data for commands, optionally carrying the command, an exception and a collection
 * of evaluations, with a notification level that defaults to Full; a second class carries a
 * nominal body tracker.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    public class CommandStatusEventArgs : StatusEventArgs
    {
        /// <summary>
        /// One shared instance; since StatusObjects and Notification are settable, a change made
        /// through Empty is seen by every user of it.
        /// </summary>
        public static readonly CommandStatusEventArgs Empty = new CommandStatusEventArgs();

        readonly ICommand command;
        NotificationType notification = NotificationType.Full;

        public CommandStatusEventArgs()
        {
        }

        public CommandStatusEventArgs(string message)
            : base(message)
        {
        }

        public CommandStatusEventArgs(string message, ICollection<IEvaluation> statusObjects)
            : base(message)
        {
            StatusObjects = statusObjects;
        }

        public CommandStatusEventArgs(string message, StatusMessageType type, ICollection<IEvaluation> statusObjects)
            : base(message, type, null)
        {
            StatusObjects = statusObjects;
        }

        /// <summary>
        /// Only this constructor and the one chained to it set Command; the others leave it null.
        /// </summary>
        public CommandStatusEventArgs(ICommand command, string message, Exception exception = null)
            : base(message)
        {
            this.command = command;
            Exception = exception;
        }

        /// <summary>
        /// Chains with a null exception and then sets Exception itself, so the result matches
        /// passing the exception straight through.
        /// </summary>
        public CommandStatusEventArgs(ICommand command, string message, ICollection<IEvaluation> statusObjects, Exception exception = null)
            : this(command, message, (Exception)null)
        {
            StatusObjects = statusObjects;
            Exception = exception;
        }

        public ICommand Command
        {
            get { return this.command; }
        }

        public ICollection<IEvaluation> StatusObjects { get; set;}

        public NotificationType Notification
        {
            get { return this.notification; }
            set { this.notification = value; }
        }

        public enum NotificationType
        {
            Full,
            Balloon,
            None,
        }

        /// <summary>
        /// Set only by the command-taking constructors; null otherwise.
        /// </summary>
        public Exception Exception { get; private set; }
    }

	public class NominalBodyTrackingEventArgs : EventArgs
	{
		public NominalBodyTrackingEventArgs(INominalBodyTracker nominalBodyTracker)
		{
			this.NominalBodyTracker = nominalBodyTracker;
		}

		public INominalBodyTracker NominalBodyTracker { get; private set; }
	}
}
