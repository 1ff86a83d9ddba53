using OblaLio.Api.V19.Internal;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Security.Permissions;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Provides access to the OblaLio Add-in API for C#/.NET programs.  Call
    /// <see cref="Initialize"/> to initialize the API.  Call <see
    /// cref="AttachToSession"/> to attach to an existing OblaLio process
    /// .-or- call <see cref="ApplicationStatic.Start()"/> to start a new
    /// OblaLio process.
    /// </summary>
    /// <remarks>
    /// ##usage
    /// This class is used in static contexts, i.e., you cannot create an
    /// instance of this class.
    /// </remarks>
    public static class Api
    {
        /// <summary>
        /// Gets or sets a value indicating whether automatic keep-alive sponsoring is enabled.
        /// </summary>
        public static bool AutoKeepAlive { get; set; }

        /// <summary>
        /// A wrapper is resolved to its subject first; a local object with no KeepAliveObjectRef
        /// always counts as kept alive.
        /// </summary>
        public static bool IsKeptAlive(this IKeepAliveObject subject)
        {
            Argument.ObjectIsNotNull("subject", subject);
            IKeepAliveWrapper wrapper = subject as IKeepAliveWrapper;
            if (wrapper != null) subject = wrapper.Subject;

            KeepAliveObjectRef objectRef = OblaLio.Api.V19.KeepAliveHelper.GetKeepAliveObjectRef((KeepAliveObject)subject);
            return objectRef == null ? true : objectRef.IsSponsored;
        }

        /// <summary>
        /// Does nothing for local objects, which have no remoting lease to sponsor.
        /// </summary>
        public static void KeepAlive(this IKeepAliveObject subject, bool keepAlive)
        {
            Argument.ObjectIsNotNull("subject", subject);
            IKeepAliveWrapper wrapper = subject as IKeepAliveWrapper;
            if (wrapper != null) subject = wrapper.Subject;

            // Throws if the subject is not a KeepAliveObject.
            KeepAliveObject keepAliveObject = (KeepAliveObject)subject;
            KeepAliveObjectRef objectRef = keepAliveObject.GetKeepAliveObjectRef();
            if (objectRef == null)
            {
                return;
            }
            objectRef.Sponsor(keepAliveObject, keepAlive);
        }

        /// <summary>
        /// Keeps the subject alive: the same as <c>KeepAlive(subject, true)</c>.
        /// </summary>
        public static void KeepAlive(this IKeepAliveObject subject)
        {
            KeepAlive(subject, true);
        }

        /// <summary>
        /// Gets an instance of <see cref="ApiStatic"/>.
        /// </summary>
        private static ApiStatic Static
        {
            // A new SingleCall instance is created on every access.
            get { return SingleCall.Create<ApiStatic>(); }
        }

        /// <summary>
        /// Gets a value indicating whether the API has been initialized.
        /// </summary>
        static internal bool IsInitialized { get; private set; }
        /// <summary>
        /// Initializes the API. This method must be called before any use of
        /// the API.
        /// </summary>
        /// <remarks>
        /// An application typically initializes the API in its entry point.
        /// Repeated calls have no effect.
        /// <para>
        /// 
        /// Example usage:
        /// 
        /// <code>
        ///   static void Main(string[] args)
        ///   {
        ///       Api.Initialize();
        ///       // ...
        ///   }
        /// </code>
        /// </para>
        /// </remarks>
        public static void Initialize()
        {
            // Repeated calls return early, so later calls change nothing.
            if (IsInitialized)
                return;

            // The main domain sets its session to the current process at once; other domains only
            // hook assembly loading.
            if (IsMainDomain)
                Session = Session.CurrentProcess;
            else
                AppDomain.CurrentDomain.AssemblyLoad += AssemblyLoad;

            IsInitialized = true;
        }

        /// <summary>
        /// Ignores assemblies with no location, from another folder, or not named with the
        /// "OblaLio." prefix; nothing further is done for matching ones.
        /// </summary>
        static void AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            string assemblyLocation = args.LoadedAssembly.Location;

            if (string.IsNullOrEmpty(assemblyLocation))
                return;

            if (Path.GetDirectoryName(assemblyLocation) != Session.OblaLioFolder)
                return;

            if (!Path.GetFileNameWithoutExtension(assemblyLocation).StartsWith("OblaLio."))
                return;
        }

        /// <summary>
        /// Attaches to an existing OblaLio process associated with the
        /// specified session.
        /// </summary>
        /// <param name="session">The session associated with the process.</param>
        public static void AttachToSession(Session session)
        {
            Argument.ObjectIsNotNull("session", session);

            // Only one attach per domain; a second throws even for the same session.
            if (IsAttached)
                throw new InvalidOperationException("The API is already attached to a OblaLio process.");

            // The session is stored only after Attach succeeds, so a failed attach leaves the API
            // unattached.
            if (!session.Attach())
                throw new ArgumentException("The process is not a OblaLio process supporting the current API.");

            Session = session;
        }

        /// <summary>
        /// Gets the object that provides remoting lifetime services for the current API
        /// connection.
        /// </summary>
        public static Session Session { get; private set; }
        /// <summary>
        /// Gets or a value indicating whether the API is attached to a
        /// OblaLio process.
        /// </summary>
        internal static bool IsAttached { get { return Session != null; } }

        /// <summary>
        /// Gets a value indicating whether the current
        /// <see cref="AppDomain"/> is the main <see cref="AppDomain"/> of the process.
        /// </summary>
        internal static bool IsMainDomain { get { return AppDomainHelper.IsMainDomain(AppDomain.CurrentDomain); } }

        /// <summary>
        /// Gets or sets a value indicating whether argument checking is to be performed.
        /// </summary>
        public static bool CheckArguments { get { return Static.CheckArguments; } set { Static.CheckArguments = value; } }
        /// <summary>
        /// Local flag, separate from CheckArguments, which goes through ApiStatic.
        /// </summary>
        private static bool checkArguments = true;

        internal static bool DoCheckArguments
        {
            get { return checkArguments; }
            set { checkArguments = value; }
        }

        /// <summary>
        /// Gets the version of the API assembly as a string.
        /// </summary>
        internal static string Version { get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(2); } }
    }
}
