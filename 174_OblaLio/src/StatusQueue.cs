using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.SessionCore;

namespace OblaLio
{
    /// <summary>
    /// The session's status messages. Each report is kept in <see cref="History"/> and raised to the
    /// <see cref="CommandStatus"/> handlers (the status bar, the status history), unless <see cref="SkipEvents"/> is set.
    /// </summary>
    public partial class StatusQueue
    {
        static readonly List<StatusEventArgs> history = new List<StatusEventArgs>();

        /// <summary>
        /// Every status reported so far, oldest first.
        /// </summary>
        public static ICollection<StatusEventArgs> History
        {
            get { return history; }
        }

        /// <summary>
        /// Raised for each status reported while <see cref="SkipEvents"/> is false.
        /// </summary>
        public event EventHandler<StatusEventArgs> CommandStatus;

        /// <summary>
        /// While true, reports go into the history only and raise no <see cref="CommandStatus"/>.
        /// </summary>
        public bool SkipEvents { get; set; }

        /// <summary>
        /// Raised when a document's mesh modeler is made, for the dynamic status to follow its repair messages.
        /// </summary>
        public event DynamicStatusEventHandler DynamicStatusInitialized;

        /// <summary>
        /// Hands a new mesh modeler to the dynamic status handlers.
        /// </summary>
        public void InitializeDynamicStatus(ILorlaLin meshModeler)
        {
            DynamicStatusEventHandler handler = this.DynamicStatusInitialized;
            if (handler != null)
                handler(this, new DynamicStatusEventArgs(meshModeler));
        }

        /// <summary>
        /// Subscribes the handler to <see cref="CommandStatus"/> until the subscriber is disposed.
        /// </summary>
        public void HandleCommandStatus(INotifyDisposed subscriber, EventHandler<StatusEventArgs> handler)
        {
            Argument.IsNotNull("subscriber", subscriber);
            Argument.IsNotNull("handler", handler);
            this.CommandStatus += handler;
            subscriber.Disposed += delegate (object s, EventArgs e)
            {
                this.CommandStatus -= handler;
            };
        }

        public void ReportStatus(string message)
        {
            this.Report(new CommandStatusEventArgs(message));
        }

        public void ReportStatus(string message, StatusMessageType type)
        {
            this.Report(new CommandStatusEventArgs(message, type, null));
        }

        /// <summary>
        /// The task goes with the message, for the handler to run when the user acts on it.
        /// </summary>
        public void ReportStatus(string message, StatusMessageType type, Task task)
        {
            this.Report(new StatusEventArgs(message, type, task));
        }

        /// <summary>
        /// The objects are those the message is about.
        /// </summary>
        public void ReportStatus(string message, ICollection<IEvaluation> statusObjects)
        {
            this.Report(new CommandStatusEventArgs(message, statusObjects));
        }

        public void ReportStatus(string message, StatusMessageType type, ICollection<IEvaluation> statusObjects)
        {
            this.Report(new CommandStatusEventArgs(message, type, statusObjects));
        }

        public void ReportStatus(string message, StatusMessageType type, ICollection<IEvaluation> statusObjects, CommandStatusEventArgs.NotificationType notification)
        {
            CommandStatusEventArgs args = new CommandStatusEventArgs(message, type, statusObjects);
            args.Notification = notification;
            this.Report(args);
        }

        /// <summary>
        /// The objects, of any evaluation type, are those the message is about.
        /// </summary>
        public void ReportStatus<T>(string message, ICollection<T> statusObjects) where T : IEvaluation
        {
            this.ReportStatus(message, (ICollection<IEvaluation>)statusObjects.Cast<IEvaluation>().ToList());
        }

        public void ReportStatus<T>(string message, StatusMessageType type, ICollection<T> statusObjects) where T : IEvaluation
        {
            this.ReportStatus(message, type, (ICollection<IEvaluation>)statusObjects.Cast<IEvaluation>().ToList());
        }

        /// <summary>
        /// Keeps the status in the history and raises it, unless events are skipped.
        /// </summary>
        internal void Report(StatusEventArgs status)
        {
            Argument.IsNotNull("status", status);
            lock (history)
            {
                history.Add(status);
            }
            if (this.SkipEvents)
                return;
            EventHandler<StatusEventArgs> handler = this.CommandStatus;
            if (handler != null)
                handler(this, status);
        }
    }
}
