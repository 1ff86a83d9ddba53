using System;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// The V18 API's static entry, as V14's and V17's are written: only the session members its callers use.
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
    }
}
