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
	/// <summary>
	/// Serialized into the helper domain. Its RemoteHolder field travels as a proxy back to the
	/// caller's holder.
	/// </summary>
	[Serializable()]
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
				{
					Application.AllowRemoteAccess = true;
				}
				port.Value = Application.TcpPort;
			} catch (ArgumentException)
			{
				// An ArgumentException while attaching is reported as port 0.
				port.Value = 0;
			}
		}
	}
}
