using System.Runtime.Remoting;
using OblaLio.Api.V17.Internal;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// The V17 API's static entry, as V14's and V19's are written: the keep-alive members its callers use.
    /// </summary>
    public static class Api
    {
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
