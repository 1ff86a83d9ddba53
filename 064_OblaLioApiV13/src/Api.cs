using System;
using System.Reflection;
using System.Runtime.Remoting;
using OblaLio.Api.V13.Internal;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Provides access to the OblaLio Add-in API for C#/.NET programs.  Call
    /// <see cref="Initialize"/> to initialize the API.  Call <see
    /// cref="AttachToSession"/> to attach to an existing OblaLio process.
    /// </summary>
    public static class Api
    {
        /// <summary>
        /// Gets or sets a value indicating whether automatic keep-alive sponsoring is enabled.
        /// </summary>
        public static bool AutoKeepAlive { get; set; }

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
            // Only a proxy has a KeepAliveObjectRef; a local object gives null.
            KeepAliveObjectRef objectRef = RemotingServices.IsTransparentProxy(keepAliveObject) ?
                RemotingServices.GetObjRefForProxy(keepAliveObject) as KeepAliveObjectRef : null;
            if (objectRef == null)
            {
                return;
            }
            objectRef.Sponsor(keepAliveObject, keepAlive);
        }

        /// <summary>
        /// Gets a value indicating whether the API has been initialized.
        /// </summary>
        static internal bool IsInitialized { get; private set; }

        /// <summary>
        /// Initializes the API. This method must be called before any use of
        /// the API. Repeated calls have no effect.
        /// </summary>
        public static void Initialize()
        {
            if (IsInitialized)
                return;

            // The main domain sets its session to the current process at once.
            if (IsMainDomain)
                Session = Session.CurrentProcess;

            IsInitialized = true;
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
        /// Gets the session the API is attached to.
        /// </summary>
        public static Session Session { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the API is attached to a OblaLio process.
        /// </summary>
        internal static bool IsAttached { get { return Session != null; } }

        /// <summary>
        /// Gets a value indicating whether the current
        /// <see cref="AppDomain"/> is the main <see cref="AppDomain"/> of the process.
        /// </summary>
        internal static bool IsMainDomain { get { return AppDomainHelper.IsMainDomain(AppDomain.CurrentDomain); } }

        /// <summary>
        /// Gets the version of the API assembly as a string.
        /// </summary>
        internal static string Version { get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(2); } }
    }
}
