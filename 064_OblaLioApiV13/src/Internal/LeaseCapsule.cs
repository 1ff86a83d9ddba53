using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Api.V13.Internal
{
	/// <summary>
	/// Counts how many capsules share each lease, so the shared sponsor is registered on the first
	/// and unregistered on the last. One static lock guards the map for all instances.
	/// </summary>
	internal class LeaseCapsule : IDisposable
	{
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
						// A failed registration is ignored, but the count is still kept so
						// disposal stays balanced.
						lease.Register(Sponsor.Instance);
					} catch (InvalidOperationException)
					{
					}
				}
				leaseToCount[lease] = ++count;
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
				// Each live capsule adds exactly one to its lease's count. The entry is removed
				// when the count reaches zero.
				int count = leaseToCount[lease] - 1;
				if (count == 0)
				{
					leaseToCount.Remove(lease);
					try
					{
						lease.Unregister(Sponsor.Instance);
					} catch (InvalidOperationException)
					{
					}
				} else
					leaseToCount[lease] = count;
			}
			lease = null;
		}
		
		public void Dispose()
		{
			// Already disposed: a second call does nothing.
			if (lease == null)
				return;
			try
			{
				Dispose(true);
			} finally
			{
				GC.SuppressFinalize(this);
			}
		}
		
		private static readonly System.Object access = new System.Object();
		
		private static readonly Dictionary<ILease, int> leaseToCount = new Dictionary<ILease, int>();
	}
}
