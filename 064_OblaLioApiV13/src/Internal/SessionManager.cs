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
	public class SessionManager : MarshalByRefObject
	{
		private static ISessionManagerSettings settings;
		
		/// <summary>
		/// Must run before AllowRemoteManagement is used; until then settings is null.
		/// </summary>
		public static void Initialize(ISessionManagerSettings settings)
		{
			SessionManager.settings = settings;
		}
		
		static SessionManager()
		{
			// Runs the API setup before any static member of this class is used.
			Api.Initialize();
		}
		
		public const int Port = 50505;
		
		/// <summary>
		/// Starts the manager process without waiting for it to accept connections.
		/// </summary>
		public static void StartSessionManager()
		{
			ProcessStartInfo info = new ProcessStartInfo
			{
				FileName = "OblaLioSessionManager.exe",
				UseShellExecute = false,
				CreateNoWindow = true
			};
			try
			{
				using (Process.Start(info))
				{
				}
			} catch (System.ComponentModel.Win32Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return;
			}
		}
		
		public static SessionManager GetLocalManager()
		{
			return GetManager("localhost");
		}
		
		public static SessionManager GetManager(string host)
		{
			try
			{
				// Connect only builds a proxy. The ApiVersion call is the first network use, so an
				// unreachable host throws there and this returns null.
				SessionManager manager = Remoting.CreateRemoteObject<SessionManager>(TcpHelper.FormatUrlRoot(host, Port));
				// ApiVersion is evaluated in the remote process. A manager built against another
				// API version gives null.
				return manager.ApiVersion == Api.Version
					? manager
					: null;
			} catch (SocketException)
			{
				return null;
			}
		}
		
		public string ApiVersion
		{
			get
			{
				return Api.Version;
			}
		}
		
		public ICollection<Session> Sessions
		{
			get
			{
				LazyList<Session> sessions = new LazyList<Session>();
				foreach (Session session in Session.WalkLocalSessions())
				{
					int tcpPort = GetTcpPort(session, false);
					// A port of 0 means the session could not be attached to, so the session is
					// left out.
					if (tcpPort != 0)
					{
						session.SetTcpPort(tcpPort);
						sessions.Add(session);
					}
				}
				return sessions.List;
			}
		}
		
		/// <summary>
		/// Attaching is done in a throwaway app domain so this domain's attached state is left
		/// alone. The holder is marshaled by reference, so the value set over there is read here.
		/// It stays -1 unless the callback sets it.
		/// </summary>
		public int GetTcpPort(Session session, bool forceRemoteAccess)
		{
			if (forceRemoteAccess)
				CheckAllowRemoteManagement();
			RemoteHolder<int> holder = new RemoteHolder<int>(-1);
			AppDomain domain = AppDomain.CreateDomain("client for getting port number");
			try
			{
				domain.DoCallBack(
					new Work(session, holder, forceRemoteAccess).Task);
			}
			finally
			{
				AppDomain.Unload(domain);
			}
			return holder.Value;
		}
		
		public bool AllowRemoteManagement
		{
			get
			{
				return settings.AllowRemoteManagement;
			}
			set
			{
				settings.AllowRemoteManagement = value;
			}
		}
		
		private void CheckAllowRemoteManagement()
		{
			if (!AllowRemoteManagement)
				throw new InvalidOperationException(string.Format("The session manager on machine '{0}' does not allow remote management.", Environment.MachineName));
		}
		
		public Session StartSession(StartupOptions options)
		{
			CheckAllowRemoteManagement();
			Session session = Session.Start(options);
			if (session != null)
			{
				// A started session is meant to be driven from other machines, so remote access is
				// forced on before reading the port.
				int tcpPort = GetTcpPort(session, true);
				if (tcpPort != 0)
				{
					session.SetTcpPort(tcpPort);
				}
			}
			return session;
		}
		
		public void StopSession(Session session)
		{
			CheckAllowRemoteManagement();
			session.Stop();
		}
	}
}
