using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using OblaLio.Collections;

namespace OblaLio.Api.V21
{
    /// <summary>Represents a local OblaLio session.</summary>
    /// <remarks>
    /// The API is built into the program's own assembly and is used without remoting, so a session
    /// can be attached only from inside its own process.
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
            get { return processId == CurrentProcess.processId; }
        }

        /// <summary>Finds sessions available to manage locally.</summary>
        /// <returns>An enumerable list of available sessions.</returns>
        public static ICollection<Session> GetSessions()
        {
            // Sessions are created for every matching process, but only attachable ones are returned.
            return WalkLocalSessions().Where(session => session.IsAttachable).ToArray();
        }

        internal static IEnumerable<Session> WalkLocalSessions()
        {
            foreach (string name in Walk.Over("OblaLio", "OblaLio.vshost"))
            {
                foreach (var process in Process.GetProcessesByName(name))
                {
                    yield return new Session(process);
                }
            }
        }

        /// <summary>Starts an OblaLio session on the local host, with the application and splash
        /// screen shown.</summary>
        /// <param name="timeout">Length of time, in milliseconds, to wait for the session to start.</param>
        /// <returns>The OblaLio session, or null when it did not start within the timeout.</returns>
        public static Session Start(int timeout)
        {
            // A fresh GUID gives each start its own event name.
            var guid = Guid.NewGuid().ToString();

            // create a wait handle that we use to know when the session is available
            using (EventWaitHandle handle = new EventWaitHandle(false, EventResetMode.ManualReset, guid))
            {
                try
                {
                    string path = Path.Combine(OblaLioFolder, "OblaLio.exe");
                    if (!File.Exists(path))
                    {
                        throw new FileNotFoundException("OblaLio executable not found at: " + path);
                    }

                    StringBuilder arguments = new StringBuilder(StringHelper.Quote(path));
                    arguments.AppendFormat(" /EventWaitHandle={0}", guid);
                    arguments.AppendFormat(" /Headless={0}", false);
                    arguments.AppendFormat(" /Splash={0}", true);

                    int processId;
                    if (ProcessHelper.StartProcess(path, arguments.ToString(), out processId) &&
                        handle.WaitOne(timeout, false))
                    {
                        try
                        {
                            return new Session(Process.GetProcessById(processId));
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex.Message);
                        }
                    }

                    // The process did not start, the wait timed out, or the process is gone.
                    return null;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// The folder of OblaLio.exe: the API is built into the program's own assembly, so it is
        /// the folder of this assembly.
        /// </summary>
        internal static string OblaLioFolder
        {
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
        }

        /// <summary>Represents the current session.</summary>
        public static readonly Session CurrentProcess = new Session(Process.GetCurrentProcess());
    }
}
