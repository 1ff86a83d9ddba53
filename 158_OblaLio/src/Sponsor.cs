using System;
using System.Diagnostics;
using System.Runtime.Remoting.Lifetime;

namespace OblaLio
{
	/// <summary>
	/// A sponsor for .NET remoting.
	/// This ensures cross appdomain objects stay connected
	/// while the appdomain is active.
	/// </summary>
	public class Sponsor : MarshalByRefObject, ISponsor
	{
		/// <summary>
		/// Singleton constructor
		/// </summary>
		private Sponsor() { }

		/// <summary>
		/// The singleton instance.
		/// </summary>
		public static Sponsor Instance { [DebuggerStepThrough] get { return Singleton<Sponsor>.Instance; } }

		#region ISponsor Members

		/// <summary>
		/// infinite lifetime policy is implemented - returning null here makes this an infinite lease
		/// this is true even if the lease times below aren't what are really desired. 
		/// </summary>
		/// <returns></returns>
		public override object InitializeLifetimeService()
		{
			// A null lifetime service means the sponsor itself never expires.
			return null;
		}

		/// <summary>
		/// renewal policy is implemented - this implements the sponsor interface
		/// </summary>
		/// <param name="lease"></param>
		/// <returns></returns>
		public TimeSpan Renewal( ILease lease )
		{
			// Each renewal grants another full initial lease time, so sponsored objects are
			// renewed for as long as they are asked about.
			return lease.InitialLeaseTime;
		}
		#endregion
	}
}
