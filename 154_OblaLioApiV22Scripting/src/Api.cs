using System;
using System.Runtime.Remoting;
using OblaLio.Api.V22.Internal;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// Entry points of this API version, as V21's Api is written (the members its callers use).
    /// </summary>
    public static class Api
    {
        /// <summary>
        /// Attaches to the OblaLio process associated with the specified session.
        /// </summary>
        /// <param name="session">The session associated with the process.</param>
        public static void AttachToSession(Session session)
        {
            if (session == null)
                throw new ArgumentNullException("session");

            // Only one attach per domain; a second throws even for the same session.
            if (IsAttached)
                throw new InvalidOperationException("The API is already attached to a OblaLio process.");

            // The session is stored only when it can be attached, so a failed attach leaves the API
            // unattached.
            if (!session.IsAttachable)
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
        /// When true, objects received from the program are kept alive until released.
        /// </summary>
        public static bool AutoKeepAlive { get; set; }

        /// <summary>
        /// Keeps a remote object alive (or releases it). An object of this process needs no
        /// sponsor, so nothing is done for it.
        /// </summary>
        public static void KeepAlive(this IKeepAliveObject subject, bool keepAlive)
        {
            if (subject == null)
                throw new ArgumentNullException("subject");

            KeepAliveObject keepAliveObject = (KeepAliveObject)subject;
            KeepAliveObjectRef objectRef = RemotingServices.IsTransparentProxy(keepAliveObject) ?
                RemotingServices.GetObjRefForProxy(keepAliveObject) as KeepAliveObjectRef : null;
            if (objectRef == null)
                return;
            objectRef.Sponsor(keepAliveObject, keepAlive);
        }
    }
}
