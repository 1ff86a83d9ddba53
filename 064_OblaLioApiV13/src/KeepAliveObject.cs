using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using OblaLio.Api.V13.Internal;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Serves as a base class for types that call non-static
    /// API functions.
    /// </summary>
    public abstract class KeepAliveObject : MarshalByRefObject, IKeepAliveObject
    {
        /// <summary>
        /// Objects with no lease, such as an override returning null, fall back to a plain ObjRef
        /// so no sponsoring is offered.
        /// </summary>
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

        /// <summary>
        /// Gets the current remoting lifetime lease on the object.
        /// </summary>
        public ILease LifetimeLease { get { return LeaseHelper.GetLease(this as MarshalByRefObject); } }
    }
}
