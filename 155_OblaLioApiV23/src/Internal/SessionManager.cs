using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Internal
{
	public class SessionManager : MarshalByRefObject
	{
		private static ISessionManagerSettings settings;
		public const int Port = 50505;

		public static void Initialize(ISessionManagerSettings settings)
		{
			SessionManager.settings = settings;
		}

		static SessionManager()
		{
			Api.Initialize();
		}

		public static void StartSessionManager()
		{
			try
			{
				using (Process.Start(new ProcessStartInfo
				{
					FileName = "OblaLioSessionManager.exe",
					UseShellExecute = false,
					CreateNoWindow = true
				}))
				{
				}
			}
			catch (System.ComponentModel.Win32Exception e) // ignore issues starting the process, caller should fail on connect
			{
				Trace.WriteLine(e.Message);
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
				SessionManager manager = Remoting.CreateRemoteObject<SessionManager>(TcpHelper.FormatUrlRoot(host, Port));
				return manager.ApiVersion == Api.Version ? manager : null;
			}
			catch (SocketException) // thrown when the session manager can't be reached
			{
				return null;
			}
		}

		public string ApiVersion
		{
			get { return Api.Version; }
		}

		public ICollection<Session> Sessions
		{
			get
			{
				LazyList<Session> sessions = new LazyList<Session>();
				foreach (Session session in Session.WalkLocalSessions())
				{
					int tcpPort = GetTcpPort(session, false);
					if (tcpPort != 0)
					{
						session.SetTcpPort(tcpPort);
						sessions.Add(session);
					}
				}

				return sessions.List;
			}
		}

		public int GetTcpPort(Session session, bool forceRemoteAccess)
		{
			if (forceRemoteAccess)
				CheckAllowRemoteManagement();
			RemoteHolder<int> portHolder = new RemoteHolder<int>(-1);
			AppDomain clientDomain = AppDomain.CreateDomain("client for getting port number");
			try
			{
				Work work = new Work(session, portHolder, forceRemoteAccess);
				clientDomain.DoCallBack(work.Task);
			}
			finally
			{
				AppDomain.Unload(clientDomain);
			}
			return portHolder.Value;
		}

		public bool AllowRemoteManagement
		{
			get { return settings.AllowRemoteManagement; }
			set { settings.AllowRemoteManagement = value; }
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
				int port = GetTcpPort(session, true);
				if (port != 0)
					session.SetTcpPort(port);
			}
			return session;
		}

		public void StopSession(Session session)
		{
			CheckAllowRemoteManagement();
			session.Stop();
		}
	}

	[Serializable]
	internal class Work
	{
		private readonly Session session;
		private readonly RemoteHolder<int> port;
		private readonly bool forceRemoteAccess;

		public Work(Session session, RemoteHolder<int> port, bool forceRemoteAccess)
		{
			this.session = session;
			this.port = port;
			this.forceRemoteAccess = forceRemoteAccess;
		}

		public void Task()
		{
			Api.Initialize();
			try
			{
				Api.AttachToSession(session);
				if (forceRemoteAccess)
					Application.AllowRemoteAccess = true;
				port.Value = Application.TcpPort;
			}
			catch (ArgumentException)
			{
				port.Value = 0;
			}
		}
	}

	internal class RemoteHolder<T> : MarshalByRefObject
	{
		public T Value { get; set; }

		public RemoteHolder(T value)
		{
			Value = value;
		}
	}
}
