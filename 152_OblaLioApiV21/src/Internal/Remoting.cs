using System;
using System.Runtime.Remoting;

namespace OblaLio.Api.V21.Internal
{
	/// <summary>
	/// Registers and connects this version's remote types; their URIs carry the "V21." prefix so
	/// that each API version is served under its own names.
	/// </summary>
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
			return (T)RemotingServices.Connect(type, urlRoot + GetUri(type));
		}

		private static string GetUri(Type type)
		{
			return "V21." + type.Name;
		}
	}
}
