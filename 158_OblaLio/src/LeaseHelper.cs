using System;
using System.Runtime.Remoting.Lifetime;

namespace OblaLio
{
	/// <summary>
	/// Helper extension methods for .NET remoting.
	/// </summary>
	public static class LeaseHelper
	{
		/// <summary>
		/// Gets the lease for an object.
		/// The cross appdomain lease object for an object, may be null if the object wasn't marshalled by reference.
		///
		/// Note that the lease is lazily created when you ask for it. By calling InitializeLifetimeServices, you can get
		/// your services created ahead of time, which would potentially save time later.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static ILease GetLease( this MarshalByRefObject obj )
		{
			if ( obj == null )
				throw new NullReferenceException();
			try
			{
				ILease returnLease = obj.GetLifetimeService() as ILease;
				if(returnLease == null)
					return null;
				return returnLease;
			}
			catch(InvalidOperationException)
			{
				// this happens if the lease enters the lease expired state - once InitializeLifetimeService
				// returns null, the lease ceases to exist, and this exception is thrown.
				return null;
			}
		}

		/// <summary>
		/// Add a sponsor for the lease on a marshalled object.
		/// See Sponsor class...
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="sponsor"></param>
		public static void AddSponsor( this MarshalByRefObject obj, ISponsor sponsor )
		{
			if ( obj == null )
				throw new NullReferenceException();
			ILease objLease = GetLease( obj );
			if ( objLease != null )
				objLease.Register( sponsor );
		}

		public static void RemoveSponsor( this MarshalByRefObject obj, ISponsor sponsor )
		{
			if ( obj == null )
				throw new NullReferenceException();
			ILease objLease = GetLease( obj );
			if ( objLease != null )
				objLease.Unregister( sponsor );
		}
	}
}
