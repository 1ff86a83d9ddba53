using System;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Base of the static service objects (as V17's and V18's; V16 holds no RemoteObject, so it
    /// derives from MarshalByRefObject as RemoteObject does): returning null from
    /// InitializeLifetimeService gives them an infinite remoting lease, so their proxies never expire.
    /// </summary>
    internal class RemoteStatic : MarshalByRefObject
    {
        protected RemoteStatic()
        {
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
