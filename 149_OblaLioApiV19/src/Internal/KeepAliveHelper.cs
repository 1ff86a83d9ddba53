/*
 * Provides the remoting plumbing for this API version and the lease sponsoring that keeps remote
 * objects alive. Remoting builds well-known service URIs from a type's short name, so server
 * registration and client connection agree on the address. KeepAliveObjectRef replaces itself on
 * deserialization, so that a proxy arriving in another domain is sponsored when Api.AutoKeepAlive
 * is set. LeaseCapsule counts holders per lease, so one sponsor registration serves all of them.
 * LeaseStatistics keeps debug-only counts of leases by type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace OblaLio.Api.V19.Internal
{
	public static class Remoting
	{
		/// <summary>
		/// Initializes the server by registering the server channel
		/// and a SingleCall for SingleCall
		/// </summary>
		public static void InitializeServer()
		{
			IpcHelper.RegisterServerChannel();
			RegisterSingleCall<SingleCall>();
		}

		public static void RegisterSingleCall<T>()
		{
			Type type = typeof(T);
			// SingleCall mode makes remoting create a new server object for every incoming call.
			RemotingConfiguration.RegisterWellKnownServiceType(type, GetUri(type), WellKnownObjectMode.SingleCall);
		}

		public static void RegisterClientType<T>(string urlRoot)
		{
			Type type = typeof(T);
			RemotingConfiguration.RegisterWellKnownClientType(type, urlRoot + GetUri(type));
		}

		/// <summary>
		/// Provides a connection to a remote instance of the specified type.
		/// Note: urlRoot must have a trailing slash when port number is specified
		/// </summary>
		public static T CreateRemoteObject<T>(string urlRoot)
		{
			Type type = typeof(T);
			// The address is the root followed directly by the URI, such as a root ending in '/'
			// followed by V19.SessionManager. This is why the root needs its trailing slash.
			return (T)RemotingServices.Connect(type, urlRoot + GetUri(type));
		}

		private static string GetUri(Type type)
		{
			// The version prefix keeps services of different API versions apart; for example, type
			// SessionManager maps to V19.SessionManager.
			return "V19." + type.Name;
		}
	}

	[Serializable]
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class KeepAliveObjectRef : ObjRef
	{
		private LeaseCapsule leaseCapsule;

		public KeepAliveObjectRef(MarshalByRefObject obj, Type type) : base(obj, type) { }

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// SetType makes the deserializer rebuild a KeepAliveObjectRef rather than a plain
			// ObjRef, so GetRealObject below runs on the receiving side.
			info.SetType(GetType());
		}

		[SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes")]
		public KeepAliveObjectRef(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		/// Within the originating AppDomain, the base method resolves to the real object and
		/// nothing is sponsored. Elsewhere the ref is unmarshalled to a proxy, and when
		/// Api.AutoKeepAlive is set, the proxy's own KeepAliveObjectRef is told to sponsor it.
		/// </summary>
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

		/// <summary>
		/// Sponsor works idempotently in both directions: sponsoring twice keeps one capsule, and
		/// unsponsoring without a capsule does nothing.
		/// </summary>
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

	/// <summary>
	/// Shares one registration of Sponsor.Instance per lease among all capsules for that lease. For
	/// example, two capsules on the same lease take the count to 1 (registering the sponsor) and
	/// then to 2. Disposing one drops the count to 1, and disposing the other removes the entry and
	/// unregisters the sponsor.
	/// </summary>
	internal class LeaseCapsule : IDisposable
	{
		/// <summary>
		/// Guards leaseToCount for every capsule in the AppDomain.
		/// </summary>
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
					// An InvalidOperationException from Register is swallowed, and the lease is
					// counted anyway.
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

		/// <summary>
		/// A RemotingException while updating the count or unregistering is swallowed. The lease
		/// field is cleared either way, so the capsule is finished after one call.
		/// </summary>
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
			// A null lease means the capsule is already disposed, so repeat calls do nothing.
			// Finalization is suppressed only after a real dispose.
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

	static class LeaseStatistics
	{
		private static object access;
		private static Dictionary<ILease, Type> leaseToType;
		private static Dictionary<Type, int> typeToCount;
		private static string clientName;
		private static int leaseCount;

		static LeaseStatistics()
		{
		}

		/// <summary>
		/// Every member carries Conditional("DEBUG"), so calls to them are dropped from callers
		/// compiled without DEBUG.
		/// </summary>
		[Conditional("DEBUG")]
		private static void Initialize()
		{
			access = new object();
			leaseToType = new Dictionary<ILease, Type>();
			typeToCount = new Dictionary<Type,int>();
			clientName = string.Format("[{0}, {1}]", Process.GetCurrentProcess().ProcessName, AppDomain.CurrentDomain.FriendlyName);
		}

		[Conditional("DEBUG")]
		public static void Dump()
		{
			// Forcing a collection and waiting for finalizers lets pending finalizers run before
			// the counts are read.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			lock (access)
			{
				foreach (KeyValuePair<Type, int> keyValuePair in typeToCount)
				{
				}
			}
		}

		[Conditional("DEBUG")]
		public static void AddLease(ILease lease, MarshalByRefObject subject)
		{
			lock (access)
			{
				Type type = subject.GetType();
				leaseToType[lease] = type;
				leaseCount++;
				int typeCount;
				// TryGetValue leaves typeCount at 0 for a type not yet seen, so the first lease of
				// a type stores 1.
				typeToCount.TryGetValue(type, out typeCount);
				typeToCount[type] = ++typeCount;
			}
		}

		[Conditional("DEBUG")]
		public static void RemoveLease(ILease lease)
		{
			lock (access)
			{
				// The lease must have been added before. Its recorded type decides which count
				// drops, and a count reaching 0 removes that type.
				Type type = leaseToType[lease];
				leaseToType.Remove(lease);
				leaseCount--;
				int typeCount = typeToCount[type] - 1;
				if (typeCount == 0)
					typeToCount.Remove(type);
				else
					typeToCount[type] = typeCount;
			}
		}
	}
}
