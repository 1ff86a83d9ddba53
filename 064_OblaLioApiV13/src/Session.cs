using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Text;
using System.Threading;
using OblaLio.Api.V13.Internal;
using OblaLio.Collections;

namespace OblaLio.Api.V13
{
    /// <summary>Represents a local or remote OblaLio session.</summary>
    /// <remarks>Use a session to communicate with OblaLio over .NET Remoting.</remarks>
    [Serializable]
    public class Session
    {
        private readonly int processId;
        private readonly string host;

        private int tcpPort;

        /// <summary>Initializes a new instance of the Session class.</summary>
        /// <param name="process">The object representing the session.</param>
        public Session(Process process)
        {
            Argument.ObjectIsNotNull("process", process);

            processId = process.Id;
            host = process.MachineName;
            // Process.MachineName returns "." for the local machine; it is replaced with an IP
            // address, or the machine name if none is found.
            if (host == ".")
            {
                host = ProcessHelper.GetIpAddress(host) ?? Environment.MachineName;
            }
        }

        /// <summary>Gets a value indicating whether the host is the local computer.</summary>
        public bool IsLocal
        {
            get { return ProcessHelper.IsLocal(host); }
        }

        internal bool Attach()
        {
            string urlRoot = GetUrlRoot();
            if (string.IsNullOrEmpty(urlRoot) || !IsReachable(urlRoot))
            {
                return false;
            }

            // Remoting callbacks need a server channel on the client side too: IPC for local
            // sessions and TCP for remote ones.
            if (IsLocal)
            {
                IpcHelper.RegisterServerChannel();
            }
            else
            {
                TcpHelper.RegisterServerChannel();
            }

            // After registration, SingleCall objects are created remotely at urlRoot.
            Remoting.RegisterClientType<SingleCall>(urlRoot);
            return true;
        }

        private string GetUrlRoot()
        {
            if (IsLocal)
            {
                return IpcHelper.FormatUrlRoot(processId);
            }

            // Zero means the port is not yet known; the session manager of the host is asked.
            if (tcpPort == 0)
            {
                var manager = SessionManager.GetManager(host);
                if (manager == null)
                {
                    return null;
                }
                tcpPort = manager.GetTcpPort(this, false);
                if (tcpPort == 0)
                {
                    return null;
                }
            }

            return TcpHelper.FormatUrlRoot(host, tcpPort);
        }

        internal void SetTcpPort(int portNumber)
        {
            tcpPort = portNumber;
        }

        private bool IsReachable(string urlRoot)
        {
            try
            {
                // An unreachable session and one with a different API version look the same.
                var runnable = Remoting.CreateRemoteObject<SingleCall>(urlRoot);
                return runnable.ApiVersion == Api.Version;
            }
            catch (RemotingException)
            {
                return false;
            }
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

        /// <summary>Starts a non-UI OblaLio session on the local host with the specified options.</summary>
        /// <param name="options">The options to use for session startup.</param>
        /// <returns>The OblaLio session, or null when it did not start within the timeout.</returns>
        public static Session Start(StartupOptions options)
        {
            Argument.ObjectIsNotNull("options", options);

            // A fresh GUID gives each start its own event name.
            var guid = Guid.NewGuid().ToString();

            // create a wait handle that we use to know when the session is available
            using (EventWaitHandle handle = new EventWaitHandle(false, EventResetMode.ManualReset, guid))
            {
                try
                {
                    if (string.IsNullOrEmpty(options.ExecutableFolder))
                    {
                        throw new FileNotFoundException("Could not find folder for OblaLio executable.");
                    }

                    string path = Path.Combine(options.ExecutableFolder, "OblaLio.exe");
                    if (!File.Exists(path))
                    {
                        throw new FileNotFoundException("OblaLio executable not found at: " + path);
                    }

                    StringBuilder arguments = new StringBuilder(StringHelper.Quote(path));
                    arguments.AppendFormat(" /EventWaitHandle={0}", guid);
                    arguments.AppendFormat(" /Headless={0}", !options.ShowApplication);
                    arguments.AppendFormat(" /Splash={0}", options.ShowSplashScreen);
                    if (!string.IsNullOrEmpty(options.AdditionalArguments))
                    {
                        arguments.AppendFormat(" {0}", options.AdditionalArguments);
                    }

                    int processId;
                    if (ProcessHelper.StartProcess(path, arguments.ToString(), out processId) &&
                        handle.WaitOne(options.Timeout, false))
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

        /// <summary>Stops the session.</summary>
        public void Stop()
        {
            if (IsLocal)
            {
                try
                {
                    var process = Process.GetProcessById(processId);
                    // A graceful close is tried first; without a main window the process is killed.
                    if (!process.CloseMainWindow())
                    {
                        process.Kill();
                    }
                }
                catch (ArgumentException)
                {
                    // the process is no longer running
                }
            }
            else
            {
                var manager = SessionManager.GetManager(host);
                if (manager == null)
                {
                    return;
                }

                manager.StopSession(this);
            }
        }

        /// <summary>Represents the current session.</summary>
        public static readonly Session CurrentProcess = new Session(Process.GetCurrentProcess());
    }
}
