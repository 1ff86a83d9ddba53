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
    internal class LeaseCapsule : IDisposable
    {
    	private static readonly object access = new object();
    	private static readonly Dictionary<ILease, int> leaseToCount = new Dictionary<ILease,int>();
    	private ILease lease;

    	public LeaseCapsule(MarshalByRefObject subject)
    	{
    		lease = LeaseHelper.GetLease(subject);
    		lock (access)
    		{
    			int count;
    			if (!leaseToCount.TryGetValue(lease, out count))
    			{
    				count = 0;
    				try
    				{
    					lease.Register(Sponsor.Instance);
    				}
    				catch (InvalidOperationException)
    				{
    				}
    			}
    			leaseToCount[lease] =  ++count;
    		}
    	}

    	~LeaseCapsule()
    	{
    		Dispose(false);
    	}

    	protected virtual void Dispose(bool disposing)
    	{
    		lock (access)
    		{
    			try
    			{
    				int count = leaseToCount[lease] - 1;
    				if (count == 0)
    				{
    					leaseToCount.Remove(lease);
    					try
    					{
    						lease.Unregister(Sponsor.Instance);
    					}
    					catch (InvalidOperationException)
    					{
    					}
    				}
    				else
    					leaseToCount[lease] = count;
    			}
    			catch (RemotingException)
    			{
    			}
    		}

    		lease = null;
    	}

    	public void Dispose()
    	{
    		if (lease != null)
    		{
    			try
    			{
    				Dispose(true);
    			}
    			finally
    			{
    				GC.SuppressFinalize(this);
    			}
    		}
    	}
    }
}
