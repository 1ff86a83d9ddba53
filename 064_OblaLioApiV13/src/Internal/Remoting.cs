using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Principal;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using OblaLio.Collections;
using OblaLio.Api.V13;
using OblaLio.Api.V13.Extensibility;
using OblaLio.Api.V13.Geometry;
using OblaLio.Api.V13.Internal;

namespace OblaLio.Api.V13.Internal
{
	public static class Remoting
	{
		public static void InitializeServer()
		{
			IpcHelper.RegisterServerChannel();
			Remoting.RegisterSingleCall<SingleCall>();
		}
		
		public static void RegisterSingleCall<T>()
		{
			Type type = typeof(T);
			// SingleCall creates a new server object for every call, so no state is kept between
			// calls.
			RemotingConfiguration.RegisterWellKnownServiceType(type, GetUri(type), WellKnownObjectMode.SingleCall);
		}
		
		public static void RegisterClientType<T>(string urlRoot)
		{
			Type type = typeof(T);
			RemotingConfiguration.RegisterWellKnownClientType(type, urlRoot + GetUri(type));
		}
		
		public static T CreateRemoteObject<T>(string urlRoot)
		{
			Type type = typeof(T);
			// The root is prepended as is, so it must end where the URI starts.
			return (T) RemotingServices.Connect(type, urlRoot + GetUri(type));
		}
		
		private static string GetUri(Type type)
		{
			// Only the short type name is used, so client and server agree as long as the names
			// match. Example: SessionManager gives "V13.SessionManager".
			return "V13." + type.Name;
		}
	}
}
