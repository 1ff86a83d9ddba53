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
                throw new System.ArgumentNullException("subject");

            KeepAliveObject keepAliveObject = (KeepAliveObject)subject;
            KeepAliveObjectRef objectRef = RemotingServices.IsTransparentProxy(keepAliveObject) ?
                RemotingServices.GetObjRefForProxy(keepAliveObject) as KeepAliveObjectRef : null;
            if (objectRef == null)
                return;
            objectRef.Sponsor(keepAliveObject, keepAlive);
        }
    }
}
