using System.Runtime.Remoting;
using OblaLio.Api.V21.Internal;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// The V21 API's static entry, as V13's is written: only the keep-alive members its callers use.
    /// </summary>
    public static class Api
    {
        /// <summary>
        /// Whether proxies that arrive in this domain are sponsored at once.
        /// </summary>
        public static bool AutoKeepAlive { get; set; }

        /// <summary>
        /// Sponsors (or stops sponsoring) the lease of a proxy; a wrapper is resolved to its subject
        /// first, and a local object, which has no lease to sponsor, is left as it is.
        /// </summary>
        public static void KeepAlive(this IKeepAliveObject subject, bool keepAlive)
        {
            Argument.ObjectIsNotNull("subject", subject);
            IKeepAliveWrapper wrapper = subject as IKeepAliveWrapper;
            if (wrapper != null) subject = wrapper.Subject;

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
