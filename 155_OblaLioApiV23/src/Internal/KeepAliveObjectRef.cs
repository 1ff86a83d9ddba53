using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Api.V23.Internal
{
    [Serializable]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class KeepAliveObjectRef : ObjRef
    {
    	private LeaseCapsule leaseCapsule;

    	public KeepAliveObjectRef(MarshalByRefObject obj, Type type) : base(obj, type) { }

    	public override void GetObjectData(SerializationInfo info, StreamingContext context)
    	{
    		base.GetObjectData(info, context);
    		info.SetType(GetType());
    	}

    	[SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes")]
    	public KeepAliveObjectRef(SerializationInfo info, StreamingContext context) : base(info, context) {}

    	public override object GetRealObject(StreamingContext context)
    	{
    		if (IsFromThisAppDomain())
    			return base.GetRealObject(context);

    		KeepAliveObject realObj = (KeepAliveObject) RemotingServices.Unmarshal(this);
    		if (Api.AutoKeepAlive)
    			((KeepAliveObjectRef) RemotingServices.GetObjRefForProxy(realObj)).Sponsor(realObj, true);
    		return realObj;
    	}

    	public bool IsSponsored
    	{
    		get { return leaseCapsule != null; }
    	}

    	public void Sponsor(KeepAliveObject subject, bool sponsor)
    	{
    		if (sponsor)
    		{
    			if (leaseCapsule == null)
    				leaseCapsule = new LeaseCapsule(subject);
    		}
    		else
    		{
    			if (leaseCapsule != null)
    			{
    				leaseCapsule.Dispose();
    				leaseCapsule = null;
    			}
    		}
    	}
    }
}
