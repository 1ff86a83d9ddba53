#pragma warning disable SA1402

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
using OblaLio.Api.V19.Internal;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    #region Session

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
    #endregion

    #region StartupOptions

    /// <summary>Describes the state of optional settings used to start a session.</summary>
    /// <remarks>These options are used by calls to Session.Start.</remarks>
    [Serializable]
    public class StartupOptions
    {
        /// <summary>Initializes a new instance of the StartupOptions class.</summary>
        /// <param name="timeout">Length of time, in milliseconds, to wait for the session to start.</param>
        public StartupOptions(int timeout)
        {
            Timeout = timeout;
            ShowSplashScreen = true;
            ShowApplication = true;

            WindowState = null;
            DefaultUserSettingsFile = null;
            ManifestFile = null;
            // ExecutableFolder defaults to the resolved install folder. This is empty when the
            // registry lookup fails, and then Start throws FileNotFoundException.
            ExecutableFolder = Session.OblaLioFolder;
            AdditionalArguments = null;
        }

        /// <summary>Gets or sets the length of time, in milliseconds, to wait for the session to start.</summary>
        /// <value>The length of time, in milliseconds, to wait for the session to start.</value>
        public int Timeout { get; set; }

        /// <summary>Gets or sets a value indicating whether to show the OblaLio splash screen on startup.</summary>
        /// <value>true if the splash screen should be shown; otherwise, false.</value>
        public bool ShowSplashScreen { get; set; }

        /// <summary>Gets or sets a value indicating whether to show the OblaLio main window on startup.</summary>
        /// <value>true if the main window should be shown; otherwise, false.</value>
        public bool ShowApplication { get; set; }

        /// <summary>Gets or sets an object describing the state of the OblaLio main window.</summary>
        /// <value>An object describing the state of the OblaLio main window.</value>
        public ApplicationWindowState WindowState { get; set; }

        /// <summary>Gets or sets the path to the .xml file containing user settings.</summary>
        /// <value>The path to the .xml file containing user settings.</value>
        public string DefaultUserSettingsFile { get; set; }

        /// <summary>Gets or sets the path to the .xml file describing the add-ins that should be loaded into the session.</summary>
        /// <value>The path to the .xml file describing the add-ins that should be loaded into the session.</value>
        public string ManifestFile { get; set; }

        /// <summary>Gets or sets the path to the folder containing OblaLio.exe.</summary>
        /// <value>The path to the folder containing OblaLio.exe.</value>
        public string ExecutableFolder { get; set; }

        /// <summary>Gets or sets any additional arguments to use when starting the session.</summary>
        /// <value>Any additional arguments to use when starting the session.</value>
        public string AdditionalArguments { get; set; }
    }

    #endregion

    #region LockedException

    /// <summary>The exception that is thrown when an object is locked.</summary>
    /// <remarks>This exception is thrown when a modification is requested on an object that is locked.</remarks>
    [Serializable]
    public class LockedException : Exception
    {
        private const string defaultMessage = "The operation failed because the object is locked.";

        #region Construction

        /// <summary>Initializes a new instance of the LockedException class.</summary>
        public LockedException()
            : base(defaultMessage)
        { }

        /// <summary>Initializes a new instance of the LockedException class.</summary>
        /// <param name="message">Additional information on the exception that occurred.</param>
        public LockedException(string message)
            : base(message)
        { }

        [SecurityCritical]
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        protected LockedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // This reads back what GetObjectData writes, so OriginalMessage survives crossing a
            // Remoting boundary. Both sides must use the same key.
            OriginalMessage = info.GetString("OriginalMessage");
        }

        #endregion

        #region Methods

        [SecurityCritical]
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("OriginalMessage", OriginalMessage);
        }

        #endregion

        #region Properties

        internal string OriginalMessage { get; set; }

        #endregion
    }

    #endregion

    #region Readout

    /// <summary>Represents a readout, which typically displays live values of geometric parameters of selected objects.</summary>
    /// <remarks>Because this class is derived from RemoteObject, all access must be serialized. Use RemoteObject.Execute and RemoteObject.Result to serialize access to this class and its members.</remarks>
    public class Readout : RemoteObject, IDeletable
    {
        #region Construction

        private readonly IUIDimensionGeometry geometry;

        private InnerTool tool;
        private UIDimension dim;
        private Point3D? targetPoint;
        private ReadoutField[] fields = EmptyArray<ReadoutField>.Default;
        private bool readOnly;
        private bool useLeader;

        internal Readout(InnerTool tool, IUIDimensionGeometry geometry)
        {
            this.tool = tool;
            this.geometry = geometry;
        }

        #endregion

        #region Methods

        /// <summary>Selects the geometry associated with this readout.</summary>
        /// <returns>true if the readout was selected; otherwise, false.</returns>
        /// <remarks>Use this method to highlight the geometry associated with this readout and/or to focus on a selected readout.</remarks>
        public bool Select()
        {
            // Writes run on the main thread. A readout with no dimension, or whose dimension
            // cannot take focus, returns false instead of throwing. A deleted readout throws.
            return Result(Access.PermittedWrite, UseThread.Main, () =>
            {
                TestDeleted();
                if (dim == null)
                {
                    return false;
                }

                if (!dim.IsFocusable)
                {
                    return false;
                }

                tool.InteractionTool.Window.RootUIObject.SetFocus(dim);

                return true;
            });
        }

        #endregion

        #region Properties

        /// <summary>Gets or sets the location of the readout.</summary>
        /// <value>The location of the readout.</value>
        public OblaLio.Api.V19.Geometry.Point? TargetPoint
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () => NullableHelper.Convert(targetPoint, (point) => OblaLio.Api.V19.Geometry.Point.Wrap(point)));
            }

            set
            {
                Execute(Access.PermittedWrite, UseThread.Main, () =>
                {
                    var point = NullableHelper.Convert(value, (p) => OblaLio.Api.V19.Geometry.Point.Unwrap("value", p));
                    // Setting the same point, or null when it is already null, returns early so
                    // that Apply and a redraw are skipped.
                    if (!targetPoint.HasValue && !point.HasValue)
                    {
                        return;
                    }

                    if (targetPoint.HasValue && point.HasValue && targetPoint.Value == point.Value)
                    {
                        return;
                    }

                    targetPoint = point;
                    // Apply pushes the stored state onto the dimension, if one exists; otherwise
                    // the state waits for CreateDimension.
                    Apply();
                });
            }
        }

        /// <summary>Gets the first field value of the readout.</summary>
        /// <value>The first field value of the readout.</value>
        public double? Value
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () =>
                {
                    TestDeleted();
                    if (dim == null)
                    {
                        // Null means there is no value to show: no dimension, no target point, or
                        // a NaN value from the dimension.
                        return default(double?);
                    }

                    if (!targetPoint.HasValue)
                    {
                        return default(double?);
                    }

                    double value = dim.Value;
                    if (double.IsNaN(value))
                    {
                        return default(double?);
                    }

                    return value;
                });
            }
        }

        /// <summary>Gets or sets a value indicating whether the readout is read-only.</summary>
        /// <value>true if the readout is read-only; otherwise, false.</value>
        public bool IsReadOnly
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () => readOnly);
            }

            set
            {
                Execute(Access.PermittedWrite, UseThread.Main, () =>
                {
                    if (value == readOnly)
                    {
                        return;
                    }

                    readOnly = value;
                    Apply();
                });
            }
        }

        /// <summary>Gets or sets a value indicating whether to draw an arrow from the readout to its location.</summary>
        /// <value>true if an arrow is drawn from the readout to its location; otherwise, false.</value>
        public bool UseLeader
        {
            get
            {
                return Result(Access.Read, UseThread.Any, () => useLeader);
            }

            set
            {
                Execute(Access.PermittedWrite, UseThread.Main, () =>
                {
                    if (value == useLeader)
                    {
                        return;
                    }

                    useLeader = value;
                    Apply();
                });
            }
        }
        #endregion

        #region Interface implementations

        internal IList<ReadoutField> Fields
        {
            get { return fields; }
        }

        internal void DeleteDimension()
        {
            // The caller must ensure dim is not null; this method does not check it.
            RootUIObject.Remove(dim);
            dim.Dispose();
            dim = null;
        }

        private RootUIObject RootUIObject
        {
            get { return tool.InteractionTool.Window.RootUIObject; }
        }

        internal UIDimension CreateDimension()
        {
            RootUIObject rootObject = RootUIObject;
            // The dimension's constructor reads Fields, so SetFields can be called before a
            // dimension exists.
            dim = new ReadoutDimension(rootObject, geometry, this);
            // Apply runs before Add so the dimension joins the tree with read-only, leader and
            // target state already set.
            Apply();
            rootObject.Add(dim);

            return dim;
        }

        private void Apply()
        {
            TestDeleted();

            if (dim == null)
            {
                return;
            }

            dim.IsInformational = readOnly;
            dim.IsCalloutDimension = useLeader;
            // A readout without a target point stays in the tree but is disabled. The previous
            // point is left on the dimension because TargetPoint is set only when a value exists.
            dim.IsEnabled = targetPoint.HasValue;
            if (targetPoint.HasValue)
            {
                dim.TargetPoint = targetPoint.Value;
            }
        }

        /// <summary>Sets the fields to display in the readout.</summary>
        /// <param name="fields">The fields to display in the readout.</param>
        /// <remarks>Pass an empty array to clear the fields.</remarks>
        public void SetFields(params ReadoutField[] fields)
        {
            Argument.ObjectIsNotNull("fields", fields);

            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                TestDeleted();

                // The caller's array is stored without copying, so later changes to its elements
                // are visible to the readout.
                this.fields = fields;
                foreach (var field in fields)
                {
                    var converter = field.Converter;
                    if (converter != null)
                    {
                        // Converters are kept alive so remote converter objects stay reachable
                        // while the readout uses them.
                        Api.KeepAlive(converter, true);
                    }
                }

                if (dim != null)
                {
                    dim.UpdateFields();
                }
            });
        }

        #endregion

        /// <summary>Gets a value indicating whether the object has been deleted.</summary>
        /// <value>true if the object has been deleted; otherwise, false.</value>
        /// <remarks>
        /// This object will be deleted if OblaLio is closed, the active editing context is changed, or the Delete method is called.
        /// If any methods are called or properties are accessed after deletion, an exception will be thrown.
        /// </remarks>
        public bool IsDeleted
        {
            get
            {
                // A null tool is the deleted marker. It is set only by Delete.
                return Result(Access.Read, UseThread.Any, () => tool == null);
            }
        }

        private void TestDeleted()
        {
            if (IsDeleted)
            {
                throw Argument.ObjectIsNotDeletedViolation("this");
            }
        }

        /// <summary>Deletes the object.</summary>
        public void Delete()
        {
            Execute(Access.PermittedWrite, UseThread.Main, () =>
            {
                TestDeleted();
                if (dim != null)
                {
                    // The dimension is removed before the tool forgets the readout. Clearing tool
                    // last is what marks the readout deleted.
                    dim.Parent.Remove(dim);
                    dim = null;
                }

                tool.RemoveReadout(this);
                tool = null;
            });
        }
    }

    #endregion

    #region ReadoutField

    /// <summary>Defines a field that will be shown in the readout.</summary>
    /// <remarks>
    /// The ReadoutField structure is used as an argument by the Readout.SetFields method.
    /// Use this structure to show actual values in both the in-editor readout and the print-window readout.
    /// </remarks>
    [Serializable]
    public struct ReadoutField
    {
        private readonly string label;
        private readonly ValueConverter converter;

        /// <summary>Initializes a new instance of the ReadoutField structure.</summary>
        /// <param name="label">The suffix to show in the readout after the value of the field.</param>
        /// <param name="converter">The function to use to retrieve the value of the field.</param>
        public ReadoutField(string label, ValueConverter converter)
        {
            this.label = label;
            this.converter = converter;
        }

        /// <summary>Gets the suffix to show in the readout after the value of the field.</summary>
        /// <value>The suffix to show in the readout after the value of the field.</value>
        public string Label
        {
            // A default-constructed ReadoutField has a null label and converter, so it shows an
            // empty suffix and formats with DoubleConverter.
            get { return label ?? string.Empty; }
        }

        /// <summary>Gets the function to use to retrieve the value of the field.</summary>
        /// <value>The function to use to retrieve the value of the field.</value>
        public ValueConverter Converter
        {
            get { return converter ?? DoubleConverter.Instance; }
        }
    }

    #endregion

    #region ReadoutDimension

    internal class ReadoutDimension : MultiFieldUIDimension
    {
        private readonly Readout readout;

        public ReadoutDimension(UIObject parent, IUIDimensionGeometry geometry, Readout readout)
            : base(parent, geometry)
        {
            this.readout = readout;
            this.SelectableMode = SelectableModes.Always;
            base.UpdateFields();
        }

        public override IList<ValueInfo> ValueInfos
        {
            get
            {
                // The base constructor can read these before readout is assigned, so a null
                // readout falls back to the base behaviour.
                if (readout == null)
                {
                    return base.ValueInfos;
                }

                int fieldCount = readout.Fields.Count;
                var fieldInfos = new ValueInfo[fieldCount];
                for (int i = 0; i < fieldCount; i++)
                {
                    fieldInfos[i] = new ReadoutValueInfo(readout, i);
                }

                return fieldInfos;
            }
        }

        public override IList<object> Values
        {
            get
            {
                if (readout == null)
                {
                    return base.Values;
                }

                // Every field receives the same dimension value; each field's converter decides
                // how that one number is presented.
                double value = base.Value;
                int fieldCount = readout.Fields.Count;
                var fields = new object[fieldCount];
                for (int i = 0; i < fieldCount; i++)
                {
                    fields[i] = value;
                }

                return fields;
            }
        }
    }
    #endregion

    #region ReadoutValueInfo

    internal class ReadoutValueInfo : ValueInfo<double>
    {
        private readonly Readout readout;
        private readonly int field;

        public ReadoutValueInfo(Readout readout, int field)
        {
            this.readout = readout;
            this.field = field;
        }

        public override string LongName
        {
            get { return string.Empty; }
        }

        public override string ShortName
        {
            get { return readout.Fields[this.field].Label; }
        }

        /// <summary>
        /// The units argument is ignored; each field's converter does its own unit handling.
        /// </summary>
        public override string Format(double value, IUnits units)
        {
            return readout.Fields[field].Converter.Format(value);
        }

        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            return readout.Fields[field].Converter.TryParse(valueString, out value);
        }

        public override int Compare(double valueA, double valueB)
        {
            return valueA.CompareTo(valueB);
        }

        public override bool IsValid(double value)
        {
            return true;
        }

        /// <summary>
        /// Conversions are identity because unit handling lives in the field converters. For
        /// example, 2.5 stays 2.5 both ways.
        /// </summary>
        public override double ConvertTo(double systemValue, IUnits units)
        {
            return systemValue;
        }

        public override double ConvertFrom(double userValue, IUnits units)
        {
            return userValue;
        }
    }
    #endregion

    /// <summary>Specifies button groups shown in tool guides.</summary>
    [Serializable]
    public class ToolGuideLayout
    {
        private readonly List<ButtonGroup> groups = new List<ButtonGroup>();

        /// <summary>
        /// Commands are unwrapped only when the layout is converted, so layouts can be built and
        /// serialized without access to the application.
        /// </summary>
        internal OblaLio.UserInterface.ToolGuideLayout ToInternal()
        {
            var layout = new OblaLio.UserInterface.ToolGuideLayout();
            foreach (var group in groups)
            {
                layout.AddButtonGroup(group.ColumnsCount, Command.Unwrap("commands", group.Commands));
            }

            return layout;
        }

        /// <summary>Adds a button to the tool guide layout.</summary>
        /// <param name="command">A command representing the button to add.</param>
        public void AddButton(Command command)
        {
            Argument.ObjectIsNotNull("command", command);
            AddButtonGroup(1, command);
        }

        /// <summary>Adds a group of buttons to the tool guide layout.</summary>
        /// <param name="nColumns">The number of columns the button group consists of.</param>
        /// <param name="commands">The commands to show as buttons.</param>
        public void AddButtonGroup(int nColumns, params Command[] commands)
        {
            AddButtonGroup(nColumns, (ICollection<Command>)commands);
        }

        /// <summary>Adds a group of buttons to the tool guide layout.</summary>
        /// <param name="nColumns">The number of columns the button group consists of.</param>
        /// <param name="commands">The commands to show as buttons.</param>
        public void AddButtonGroup(int nColumns, ICollection<Command> commands)
        {
            Argument.ObjectIsNotNull("commands", commands);

            // An empty group is silently ignored instead of being added.
            if (commands.Count == 0)
            {
                return;
            }

            if (commands.Any(command => command == null))
            {
                throw new ArgumentNullException("commands", "Button commands cannot be null.");
            }

            // Columns may not exceed the number of buttons. For example, 3 commands in 2 columns
            // is accepted, while 4 columns throws.
            if (nColumns > commands.Count)
            {
                throw new ArgumentOutOfRangeException("nColumns", @"The number of columns is greater than the number of commands.");
            }

            // A caller's array is stored as is, not copied, so changing it afterwards changes this
            // group.
            groups.Add(new ButtonGroup {ColumnsCount = nColumns, Commands = ArgumentHelper.ToArray(commands)});
        }

        [Serializable]
        private struct ButtonGroup
        {
            public int ColumnsCount;
            public Command[] Commands;
        }
    }

    static class ArgumentHelper
    {
        public static T[] ToArray<T>(ICollection<T> items)
        {
            if (items == null)
            {
                return null;
            }

            // Arrays are returned as the same instance and other collections are copied. A null
            // input gives null.
            var tArray = items as T[];
            if (tArray != null)
            {
                return tArray;
            }

            return CollectionHelper.ToArray(items);
        }
    }

    #region ValueConverter

    /// <summary>Describes a generic scheme for converting numbers.</summary>
    public abstract class ValueConverter : KeepAliveObject, INumericPresentation
    {
        /// <summary>Gets the representation of the specified value.</summary>
        /// <param name="value">The value whose representation is desired.</param>
        /// <returns>The representation of the specified value.</returns>
        public abstract string Format(double value);

        /// <summary>Converts the specified representation of a value into its number equivalent.</summary>
        /// <param name="text">A string containing a representation of a number to convert.</param>
        /// <param name="value">When this method returns, contains the double value equivalent to the number in s. If s is not a valid representation of a number, value is NaN.</param>
        /// <returns>true if the string was successfully parsed; otherwise, false.</returns>
        public abstract bool TryParse(string text, out double value);
    }
    #endregion

    #region DoubleConverter

    /// <summary>Defines a scheme for converting real numbers.</summary>
    /// <remarks>
    /// <para>This object can be passed as an argument to QueryValue, QueryPosition, and QueryLocation, as well as to the SetFields method in the Readout class.</para>
    /// </remarks>
    public class DoubleConverter : ValueConverter
    {
        /// <summary>A converter for real numbers.</summary>
        public static readonly DoubleConverter Instance = new DoubleConverter();

        /// <summary>Gets the representation of the specified value.</summary>
        /// <param name="value">The value whose representation is desired.</param>
        /// <returns>The representation of the specified value.</returns>
        public override string Format(double value)
        {
            // This uses the system measurement unit and does not depend on any window.
            return MeasurementUnit.System.Format(value);
        }

        /// <summary>Converts the specified representation of a value into its number equivalent.</summary>
        /// <param name="text">A string containing a representation of a number to convert.</param>
        /// <param name="value">When this method returns, contains the double value equivalent to the number in s. If s is not a valid representation of a number, value is NaN.</param>
        /// <returns>true if the string was successfully parsed; otherwise, false.</returns>
        public override bool TryParse(string text, out double value)
        {
            return MeasurementUnit.System.TryParse(text, out value);
        }
    }

    #endregion

    #region LengthConverter

    /// <summary>Defines a scheme for converting lengths.</summary>
    /// <remarks>This object can be passed as an argument to QueryValue, QueryPosition, and QueryLocation, as well as to the SetFields method in the Readout class.</remarks>
    public class LengthConverter : ValueConverter
    {
        private readonly Window window;
        private readonly bool absolute;

        /// <summary>Initializes a new instance of the LengthConverter class.</summary>
        /// <param name="window">The owner window of the units.</param>
        /// <remarks>The preferred constructor is that which also accepts an "absolute" argument. Without that argument, this constructor acts as if "absolute" is true.</remarks>
        public LengthConverter(Window window)
            : this(window, true)
        {
        }

        /// <summary>Initializes a new instance of the LengthConverter class.</summary>
        /// <param name="window">The owner window of the units.</param>
        /// <param name="absolute">If true, the absolute value of any length will be used. If false, negative lengths will be preserved by the converter.</param>
        public LengthConverter(Window window, bool absolute)
        {
            Argument.ObjectIsNotNull("window", window);

            this.window = window;
            this.absolute = absolute;

            // The window is kept alive because Format and TryParse read its current units on every
            // call. This means a change to the window's unit settings shows up in later
            // formatting.
            Api.KeepAlive(window, true);
        }

        /// <summary>Gets the representation of the specified value.</summary>
        /// <param name="value">The value whose representation is desired.</param>
        /// <returns>The representation of the specified value.</returns>
        public override string Format(double value)
        {
            // With absolute set, only formatting drops the sign. For example, -5 formats like 5,
            // while parsing keeps any sign the text carries.
            return window.Units.Length.Format(absolute ? Math.Abs(value) : value);
        }

        /// <summary>Converts the specified representation of a value into its number equivalent.</summary>
        /// <param name="text">A string containing a representation of a number to convert.</param>
        /// <param name="value">When this method returns, contains the double value equivalent to the number in s. If s is not a valid representation of a number, value is NaN.</param>
        /// <returns>true if the string was successfully parsed; otherwise, false.</returns>
        public override bool TryParse(string text, out double value)
        {
            return window.Units.Length.TryParse(text, out value);
        }
    }
    #endregion

    #region AngleConverter

    /// <summary>Defines a scheme for converting angles.</summary>
    /// <remarks>This object can be passed as an argument to QueryValue, QueryPosition, and QueryLocation.</remarks>
    public class AngleConverter : ValueConverter
    {
        private readonly Window window;
        private readonly bool absolute;

        /// <summary>Initializes a new instance of the AngleConverter class.</summary>
        /// <param name="window">The owner window of the units.</param>
        /// <remarks>The preferred constructor is that which also accepts an "absolute" argument. Without that argument, this constructor acts as if "absolute" is true.</remarks>
        public AngleConverter(Window window)
            : this(window, true)
        {
        }

        /// <summary>Initializes a new instance of the AngleConverter class.</summary>
        /// <param name="window">The owner window of the units.</param>
        /// <param name="absolute">If true, the absolute value of any angle will be used. If false, negative angles will be preserved by the converter.</param>
        public AngleConverter(Window window, bool absolute)
        {
            Argument.ObjectIsNotNull("window", window);

            this.window = window;
            this.absolute = absolute;

            Api.KeepAlive(window, true);
        }

        /// <summary>Gets the representation of the specified value.</summary>
        /// <param name="value">The value whose representation is desired.</param>
        /// <returns>The representation of the specified value.</returns>
        public override string Format(double value)
        {
            // The same rule as for lengths applies: for example, -30 formats like 30 when absolute
            // is true.
            return window.Units.Angle.Format(absolute ? Math.Abs(value) : value);
        }

        /// <summary>Converts the specified representation of a value into its number equivalent.</summary>
        /// <param name="text">A string containing a representation of a number to convert.</param>
        /// <param name="value">When this method returns, contains the double value equivalent to the number in s. If s is not a valid representation of a number, value is NaN.</param>
        /// <returns>true if the string was successfully parsed; otherwise, false.</returns>
        public override bool TryParse(string text, out double value)
        {
            return window.Units.Angle.TryParse(text, out value);
        }
    }
    #endregion
}
