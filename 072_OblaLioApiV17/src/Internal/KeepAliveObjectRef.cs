using System;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.Security.Permissions;
using LeaseCapsule = OblaLio.Api.V13.Internal.LeaseCapsule;

namespace OblaLio.Api.V17.Internal
{
	/// <summary>
	/// Remoting reference that can sponsor the lease of the proxy it makes on the receiving side,
	/// as V14's and V13's are written (the lease counting is V13's LeaseCapsule).
	/// </summary>
	[Serializable]
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class KeepAliveObjectRef : ObjRef
	{
		private LeaseCapsule leaseCapsule;

		public KeepAliveObjectRef(MarshalByRefObject obj, Type type)
			: base(obj, type)
		{
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Deserialization rebuilds this type, so GetRealObject below runs on the receiving side.
			info.SetType(GetType());
		}

		public KeepAliveObjectRef(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// A deserialized reference starts unsponsored; with Api.AutoKeepAlive the proxy's own
		/// reference is sponsored.
		/// </summary>
		public override object GetRealObject(StreamingContext context)
		{
			if (IsFromThisAppDomain())
				return base.GetRealObject(context);
			KeepAliveObject proxy = (KeepAliveObject) RemotingServices.Unmarshal(this);
			if (Api.AutoKeepAlive == true)
			{
				KeepAliveObjectRef proxyRef = (KeepAliveObjectRef) RemotingServices.GetObjRefForProxy(proxy);
				proxyRef.Sponsor(proxy, true);
			}
			return proxy;
		}

		public bool IsSponsored
		{
			get
			{
				return leaseCapsule != null;
			}
		}

		/// <summary>
		/// Holds at most one capsule, so repeated calls with the same flag change nothing.
		/// </summary>
		public void Sponsor(KeepAliveObject subject, bool sponsor)
		{
			if (sponsor)
			{
				if (leaseCapsule == null)
				{
					leaseCapsule = new LeaseCapsule(subject);
				}
			} else if (leaseCapsule != null)
			{
				leaseCapsule.Dispose();
				leaseCapsule = null;
			}
		}
	}
}
