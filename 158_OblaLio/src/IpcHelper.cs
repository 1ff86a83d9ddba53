/*
 * Registers and finds .NET Remoting IPC channels for this process under two fixed channel names.
 * Each Register method returns an already registered channel of that name, so repeated calls reuse
 * one channel. The server's port name contains the process id, plus the domain id when outside the
 * main domain. FormatUrlRoot builds only the main-domain form, so clients reach a process by its
 * id alone.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;

namespace OblaLio
{
	public static class IpcHelper
	{
		private const string clientName = "OblaLio: ipc client";
		private const string serverName = "OblaLio: ipc server";

		public static IpcClientChannel GetClientChannel()
		{
			return ChannelServices.GetChannel(clientName) as IpcClientChannel;
		}
		public static IpcClientChannel RegisterClientChannel()
		{
			IpcClientChannel channel = GetClientChannel();
			if (channel != null) return channel;

			channel = new IpcClientChannel(clientName, null);
			ChannelServices.RegisterChannel(channel, false);
			return channel;
		}

		public static IpcServerChannel GetServerChannel()
		{
			return ChannelServices.GetChannel(serverName) as IpcServerChannel;
		}
		public static IpcServerChannel RegisterServerChannel()
		{
			IpcServerChannel channel = GetServerChannel();
			if (channel != null) return channel;

			// Full filter level lets the binary formatter deserialize any type in incoming calls,
			// rather than only the restricted set.
			BinaryServerFormatterSinkProvider serverSinkProvider = new BinaryServerFormatterSinkProvider
			{
				TypeFilterLevel = TypeFilterLevel.Full
			};

			IDictionary channelProperties = new ListDictionary
			{
				{ "name", serverName }
			};

			using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
			{
				// Only the current Windows account is authorized to connect to the channel.
				channelProperties["authorizedGroup"] = identity.Name;
			}

			int processId = Process.GetCurrentProcess().Id;
			AppDomain appDomain = AppDomain.CurrentDomain;
			channelProperties["portName"] = appDomain.IsMainDomain() ? GetPortName(processId) : GetPortName(processId, appDomain.Id);

			channel = new IpcServerChannel(channelProperties, serverSinkProvider);
			ChannelServices.RegisterChannel(channel, false);
			return channel;
		}

		public static string FormatUrlRoot(int processId)
		{
			return string.Format("ipc://{0}/", GetPortName(processId));
		}

		private static string GetPortName(int processId)
		{
			return string.Format("OblaLio {0}", processId);
		}
		private static string GetPortName(int processId, int appDomainId)
		{
			return string.Format("OblaLio {0}:{1}", processId, appDomainId);
		}
	}
}
