using System;
using System.Runtime.Remoting;
using OblaLio.Api.V17.Internal;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// The V17 API's static entry, as V14's and V19's are written: the keep-alive and session members its callers use.
    /// </summary>
    public static class Api
    {
        /// <summary>
        /// Attaches to the OblaLio process associated with the specified session.
        /// </summary>
        /// <param name="session">The session associated with the process.</param>
        public static void AttachToSession(Session session)
        {
            Argument.ObjectIsNotNull("session", session);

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
        /// Whether proxies that arrive in this domain are sponsored at once.
        /// </summary>
        public static bool AutoKeepAlive { get; set; }

        /// <summary>
        /// Sponsors (or stops sponsoring) the lease of a proxy; a local object, which has no lease to sponsor, is
        /// left as it is.
        /// </summary>
        public static void KeepAlive(this IKeepAliveObject subject, bool keepAlive)
        {
            Argument.ObjectIsNotNull("subject", subject);

            // Throws if the subject is not a KeepAliveObject.
            KeepAliveObject keepAliveObject = (KeepAliveObject)subject;
            KeepAliveObjectRef objectRef = RemotingServices.IsTransparentProxy(keepAliveObject) ?
                RemotingServices.GetObjRefForProxy(keepAliveObject) as KeepAliveObjectRef : null;
            if (objectRef == null)
            {
                return;
            }
            objectRef.Sponsor(keepAliveObject, keepAlive);
        }
    }
}
