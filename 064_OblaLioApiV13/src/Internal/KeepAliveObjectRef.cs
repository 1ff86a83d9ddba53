using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Api.V13.Internal
{
	/// <summary>
	/// Remoting reference that can sponsor the lease of the proxy it makes on the receiving side.
	/// </summary>
	[Serializable]
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class KeepAliveObjectRef : ObjRef
	{
		private LeaseCapsule leaseCapsule;
		
		public KeepAliveObjectRef(MarshalByRefObject obj, Type type)
			: base(obj, type)
		{
			// nothing else
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Makes deserialization rebuild this type and not a plain ObjRef. Without it,
			// GetRealObject below would never run on the receiving side.
			info.SetType(GetType());
		}
		
		public KeepAliveObjectRef(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// nothing else
		}
		
		/// <summary>
		/// leaseCapsule is not written by GetObjectData, so a deserialized reference always starts
		/// unsponsored.
		/// </summary>
		public override object GetRealObject(StreamingContext context)
		{
			if (IsFromThisAppDomain())
				return base.GetRealObject(context);
			KeepAliveObject proxy = (KeepAliveObject) RemotingServices.Unmarshal(this);
			// Only a value of true turns on automatic sponsoring. The reference held for the proxy
			// is sponsored, not this one.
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
