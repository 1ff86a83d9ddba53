using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using OblaLio.Api.V23.Internal;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>Represents a local or remote OblaLio session.</summary>
    /// <remarks>Use a session to communicate with OblaLio over .NET Remoting.</remarks>
    [Serializable]
    public class Session
    {
        #region Construction

        private static string exeFolder;

        private readonly int processId;
        private readonly string host;
        private readonly string mainWindowTitle;

        private int tcpPort;

        /// <summary>Initializes a new instance of the Session class.</summary>
        /// <param name="process">The object representing the session.</param>
        public Session(Process process)
        {
            Argument.ObjectIsNotNull("process", process);

            processId = process.Id;
            host = process.MachineName;
            // Process.MachineName returns "." for the local machine. It is replaced with an IP
            // address, or the machine name if none is found, so Host names a real computer even
            // when the session is serialized to another machine.
            if (host == ".")
            {
                host = ProcessHelper.GetIpAddress(host) ?? Environment.MachineName;
            }

            mainWindowTitle = process.MainWindowTitle;
        }

        #endregion

        #region Properties

        /// <summary>Gets the operating system process identifier.</summary>
        /// <value>The operating system process identifier.</value>
        public int ProcessId
        {
            get { return processId; }
        }

        /// <summary>Gets the fully qualified domain name of the computer on which OblaLio is running.</summary>
        /// <value>The fully qualified domain name of the computer on which OblaLio is running.</value>
        public string Host
        {
            get { return host; }
        }

        /// <summary>Gets the caption of the main form of the application.</summary>
        /// <value>The caption of the main form of the application.</value>
        public string MainWindowTitle
        {
            get { return mainWindowTitle; }
        }

        /// <summary>Gets a value indicating whether the <see cref="Host"/> is the local computer.</summary>
        /// <value>true if <see cref="Host"/> is the local computer; otherwise, false.</value>
        public bool IsLocal
        {
            get { return ProcessHelper.IsLocal(host); }
        }

        /// <summary>Gets a value indicating whether the <see cref="Session"/> is available and compatible.</summary>
        /// <value>true if the <see cref="Session"/> is available and compatible; otherwise, false.</value>
        /// <remarks>Use this method to check whether a session is already in use or has been shut down since the session was found.</remarks>
        public bool IsAttachable
        {
            get
            {
                string urlRoot;
                return TryGetAttachableUrlRoot(out urlRoot);
            }
        }

        private bool TryGetAttachableUrlRoot(out string urlRoot)
        {
            urlRoot = GetUrlRoot();
            return !string.IsNullOrEmpty(urlRoot) && IsReachable(urlRoot);
        }

        #endregion

        #region Methods

        internal bool Attach()
        {
            string urlRoot;

            if (!TryGetAttachableUrlRoot(out urlRoot))
            {
                return false;
            }

            // Attaching registers a server channel too, IPC for local sessions and TCP for remote
            // ones, because Remoting callbacks need a channel on the client side.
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

            // Zero means the port is not yet known. Once a nonzero port is found it is kept, so
            // the session manager is asked at most until it returns a port.
            if (tcpPort == 0)
            {
                // we got a remote session without a port number, go look
                tcpPort = GetTcpPortFromSessionManager();

                // A zero from the session manager means no port is available. Returning null makes
                // TryGetAttachableUrlRoot report the session as not attachable.
                if (tcpPort == 0)
                {
                    return null;
                }
            }

            return TcpHelper.FormatUrlRoot(host, tcpPort);
        }

        private int GetTcpPortFromSessionManager()
        {
            var manager = SessionManager.GetManager(host);
            if (manager == null)
            {
                return 0;
            }

            // don't start the session just yet if it's not running
            return manager.GetTcpPort(this, forceRemoteAccess: false);
        }

        internal void SetTcpPort(int portNumber)
        {
            tcpPort = portNumber;
        }

        internal bool IsReachable(string urlRoot)
        {
            try
            {
                var runnable = Remoting.CreateRemoteObject<SingleCall>(urlRoot);
                // Any RemotingException, whether from creating the proxy or from either version
                // read, makes this return false. An unreachable session and one with a different
                // API version therefore look the same to callers.
                _ = runnable.ApiVersion; // code path is important. do not optimize
                return runnable.ApiVersion == Api.Version;
            }
            catch (RemotingException)
            {
                return false;
            }
        }

        /// <summary>Gets or sets a value indicating whether remote management is allowed.</summary>
        /// <value>true if remote management is allowed; otherwise, false.</value>
        public static bool AllowRemoteManagement
        {
            get
            {
                var manager = SessionManager.GetLocalManager();
                return manager != null && manager.AllowRemoteManagement;
            }

            set
            {
                SessionManager.StartSessionManager();
                SessionManager.GetLocalManager().AllowRemoteManagement = value;
            }
        }

        /// <summary>Finds sessions available to manage locally.</summary>
        /// <returns>An enumerable list of available sessions.</returns>
        public static ICollection<Session> GetSessions()
        {
            // Sessions are created for every matching process, but only those that answer with the
            // same API version are returned.
            return WalkLocalSessions().Where(session => session.IsAttachable).ToArray();
        }

        /// <summary>Finds sessions available to manage on a local or remote host computer.</summary>
        /// <param name="host">The host on which to look for sessions.</param>
        /// <returns>An enumerable list of available sessions.</returns>
        /// <remarks>Use Host.Local for the local host.</remarks>
        public static ICollection<Session> GetSessions(string host)
        {
            if (ProcessHelper.IsLocal(host))
            {
                return GetSessions();
            }

            var manager = SessionManager.GetManager(host);
            if (manager == null)
            {
                return EmptyCollection<Session>.Default;
            }

            return manager.Sessions.Where(session => session.IsAttachable).ToArray();
        }

        internal static IEnumerable<Session> WalkLocalSessions()
        {
            // Both the application process name and the Visual Studio hosting process name are
            // searched.
            foreach (string name in Walk.Over("OblaLio", "OblaLio.vshost"))
            {
                foreach (var process in Process.GetProcessesByName(name))
                {
                    Session session = new Session(process);
                    yield return session;
                }
            }
        }

        /// <summary>Starts a non-UI OblaLio session on the local host with the default options.</summary>
        /// <param name="timeout">Length of time, in milliseconds, to wait for the session to start.</param>
        /// <param name="host">The host on which to start the session.</param>
        /// <returns>The OblaLio session.</returns>
        public static Session Start(int timeout, string host)
        {
            return Start(new StartupOptions(timeout), host);
        }

        /// <summary>Starts a non-UI OblaLio session on the host with the specified options.</summary>
        /// <param name="options">The options to use for session startup.</param>
        /// <param name="host">The host on which to start the session.</param>
        /// <returns>The OblaLio session.</returns>
        public static Session Start(StartupOptions options, string host)
        {
            if (ProcessHelper.IsLocal(host))
            {
                return Start(options);
            }

            var manager = SessionManager.GetManager(host);
            if (manager == null)
            {
                return null;
            }

            return manager.StartSession(options);
        }

        /// <summary>Starts a non-UI OblaLio session on the local host with the default options.</summary>
        /// <param name="timeout">Length of time, in milliseconds, to wait for the session to start.</param>
        /// <returns>The OblaLio session.</returns>
        public static Session Start(int timeout)
        {
            return Start(new StartupOptions(timeout));
        }

        /// <summary>Starts a non-UI OblaLio session on the local host with the specified options.</summary>
        /// <param name="options">The options to use for session startup.</param>
        /// <returns>The OblaLio session.</returns>
        public static Session Start(StartupOptions options)
        {
            Argument.ObjectIsNotNull("options", options);

            // A fresh GUID gives each start its own event name, so two sessions starting at once
            // cannot signal each other's waits.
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
                    // Headless is the inverse of ShowApplication. Booleans format as True or
                    // False.
                    arguments.AppendFormat(" /Headless={0}", !options.ShowApplication);
                    arguments.AppendFormat(" /Splash={0}", options.ShowSplashScreen);

                    if (!string.IsNullOrEmpty(options.AdditionalArguments))
                    {
                        arguments.AppendFormat(" {0}", options.AdditionalArguments);
                    }

                    ApplicationWindowState windowState = options.WindowState;
                    if (windowState != null)
                    {
                        arguments.AppendFormat(
                            " /WindowLocation=\"{0},{1}\" /WindowSize=\"{2},{3}\" /WindowMaximized={4}",
                            windowState.Location.X,
                            windowState.Location.Y,
                            windowState.Size.Width,
                            windowState.Size.Height,
                            windowState.IsMaximized);
                    }

                    var defaultUserSettingsFile = options.DefaultUserSettingsFile;
                    if (!string.IsNullOrEmpty(defaultUserSettingsFile))
                    {
                        arguments.AppendFormat(
                            " /DefaultUserSettingsFile=\"{0}\"",
                            defaultUserSettingsFile);
                    }

                    var manifestFile = options.ManifestFile;
                    if (!string.IsNullOrEmpty(manifestFile))
                    {
                        // Manifest values with this prefix are license options, not a file path.
                        if (manifestFile.StartsWith("WellariaLicense:"))
                        {
                            // The first colon ends the prefix, so any colons in the options are
                            // kept. For example, WellariaLicense:a:b produces the options a:b.
                            var colonPos = manifestFile.IndexOf(':');
                            var manifestFileWellariaOptions = manifestFile.Substring(colonPos + 1);

                            //Escape quotation marks
                            manifestFileWellariaOptions = manifestFileWellariaOptions.Replace("\"", "\\\"");
                            arguments.AppendFormat(" /WellariaLicenseOptions=\"{0}\"", manifestFileWellariaOptions);
                        }

                        else
                        {
                            arguments.AppendFormat(" /AddInManifestFile=\"{0}\"", manifestFile);
                        }
                    }

                    int processId;
                    if (ProcessHelper.StartProcess(path, arguments.ToString(), out processId))
                    {
                        // A session is returned only if the process started and signalled within
                        // Timeout milliseconds. If the process exits before it can be looked up,
                        // the error is logged and null is returned.
                        if (handle.WaitOne(options.Timeout, false))
                        {
                            try
                            {
                                var process = Process.GetProcessById(processId);
                                return new Session(process);
                            }

                            catch (Exception ex)
                            {
                                Trace.WriteLine(ex.Message);
                            }
                        }
                    }

                    // Null here means the process did not start, the wait timed out, or the
                    // process could not be found after the signal.
                    return null;
                }

                catch (Exception ex)
                {
                    // Errors from building arguments, such as a missing executable, are logged and
                    // then rethrown unchanged to the caller.
                    Trace.WriteLine(ex.Message);
                    throw;
                }
            }
        }

        internal static string OblaLioFolder
        {
            // Only null triggers a lookup. An empty string from a failed registry lookup is cached
            // as well, so later reads do not retry.
            get { return exeFolder ?? (exeFolder = GetOblaLioFolder()); }
        }

        private static string oblaLioFolder = string.Empty;
        private static bool resolveSet = false;

        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadFrom")]
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // The resolver keeps its own cached folder and retries the lookup while the folder is
            // still empty.
            if (String.IsNullOrEmpty(oblaLioFolder))
                oblaLioFolder = GetOblaLioFolder();

            var assemblyName = new AssemblyName(args.Name);
            var shortname = assemblyName.Name;
            // Only the short assembly name is used. Version and culture in the request are
            // ignored, and the file must be named exactly <Name>.dll in the folder.
            var fullpath = Path.Combine(oblaLioFolder, shortname) + ".dll";
            if (File.Exists(fullpath))
            {
                Trace.WriteLine("Loading from " + fullpath);
                return Assembly.LoadFrom(fullpath);
            }
            Trace.WriteLine("Not loading from " + fullpath);
            // Returning null lets the runtime keep searching other resolvers, or fail the load.
            return null;
        }

        private static string GetOblaLioFolder()
        {
            // The flag makes sure the resolver is subscribed at most once, even though this method
            // can run for both caches.
            if (!resolveSet)
            {
                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
                resolveSet = true;
            }

            var assembly = Assembly.GetExecutingAssembly();
            // When this assembly is loaded from the GAC its own location says nothing about the
            // install folder, so the folder is read from the registry instead.
            if (assembly.GlobalAssemblyCache)
            {
                // The key name uses the full four-part version of this assembly, for example
                // OblaLio.1.2.3.4. The key must match that version exactly.
                string name = "OblaLio." + assembly.GetName().Version.ToString(4);

                using (var key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(name, false))
                {
                    if (key == null)
                    {
                        Trace.WriteLine($"Subkey {name.Quote()} was not found under HKEY_CLASSES_ROOT.");
                        return string.Empty;
                    }

                    // Location names a file, so its directory is taken as the folder.
                    return Path.GetDirectoryName(RegistryHelper.ExpandPath(key, "Location"));
                }
            }

            // Two levels up from this assembly's file means the assembly sits one folder below the
            // one holding OblaLio.exe.
            return Path.GetDirectoryName(Path.GetDirectoryName(assembly.Location));
        }

        /// <summary>Stops the session.</summary>
        /// <remarks>This method will close an undisposed session.</remarks>
        public void Stop()
        {
            if (IsLocal)
            {
                try
                {
                    var process = Process.GetProcessById(processId);
                    // A graceful close is tried first. CloseMainWindow returns false when there is
                    // no main window to close, for example in a headless session, and then the
                    // process is killed.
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
                    // Without a reachable manager on the remote host, Stop silently does nothing.
                    return;
                }

                manager.StopSession(this);
            }
        }

        #endregion

        /// <summary>Represents the current session.</summary>
        /// <remarks>Use this instance to get and set values locally in the current session.</remarks>
        public static readonly Session CurrentProcess = new Session(Process.GetCurrentProcess());
    }
}
