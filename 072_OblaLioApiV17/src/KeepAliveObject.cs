using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using OblaLio.Api.V17.Internal;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Base of the API objects an add-in derives or holds across application domains, as V14's and
    /// V13's are written: its remoting reference can sponsor the proxy's lease (Api.KeepAlive).
    /// </summary>
    public abstract class KeepAliveObject : MarshalByRefObject, IKeepAliveObject
    {
        override public ObjRef CreateObjRef(Type type)
        {
            if (InitializeLifetimeService() == null)
                return base.CreateObjRef(type);
            else
                return new KeepAliveObjectRef(this, type);
        }

        public override object InitializeLifetimeService()
        {
            // Leases last two minutes at first; each call renews to at least thirty seconds, so
            // idle objects need sponsoring to survive.
            ILease lease = (ILease)base.InitializeLifetimeService();
            lease.InitialLeaseTime = new TimeSpan(0, 2, 0);
            lease.RenewOnCallTime = new TimeSpan(0, 0, 30);
            return lease;
        }

        public ILease LifetimeLease { get { return LeaseHelper.GetLease(this as MarshalByRefObject); } }
    }
}
