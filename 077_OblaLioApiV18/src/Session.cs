using System;
using System.Diagnostics;

namespace OblaLio.Api.V18
{
    /// <summary>Represents a local OblaLio session.</summary>
    /// <remarks>
    /// As V21's is written: the API is built into the program's own assembly and is used without
    /// remoting, so a session can be attached only from inside its own process.
    /// </remarks>
    [Serializable]
    public class Session
    {
        private readonly int processId;

        /// <summary>Initializes a new instance of the Session class.</summary>
        /// <param name="process">The object representing the session.</param>
        public Session(Process process)
        {
            Argument.ObjectIsNotNull("process", process);

            processId = process.Id;
        }

        /// <summary>Gets a value indicating whether the session can be attached from here: only the
        /// current process holds the API this domain can reach.</summary>
        internal bool IsAttachable
        {
            get { return processId == Process.GetCurrentProcess().Id; }
        }
    }
}
