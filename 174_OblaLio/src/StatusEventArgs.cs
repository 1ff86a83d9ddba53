/*
 * Event data and IStatusLog entry holding a message, a StatusMessageType and a Task, all fixed at
 * construction. The parameterless constructor, used for the shared Empty instance, leaves message
 * and task null and type at its default. The one-argument form sets only the message.
 */
using System;

namespace OblaLio
{
    public class StatusEventArgs : EventArgs, IStatusLog
    {
        readonly string message;
        readonly Task task;
        readonly StatusMessageType type;

        public StatusEventArgs()
        {
        }

        public StatusEventArgs(string message)
        {
            this.message = message;
        }

        public StatusEventArgs(string message, StatusMessageType type, Task task)
            : this(message)
        {
            this.type = type;
            this.task = task;
        }

        public static readonly StatusEventArgs Empty = new StatusEventArgs();

        public string Message
        {
            get { return message; }
        }

        public StatusMessageType Type
        {
            get { return type; }
        }

        public Task Task
        {
            get { return task;  }
        }
    }
}
