using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;

namespace OblaLio
{
	/// <summary>
	/// Provides methods to simplify creating remoting channels based on tcp/ip.
	/// </summary>
	public static class TcpHelper
	{
		private const string clientName = "OblaLio: tcp client";
		private const string serverName = "OblaLio: tcp server";

		/// <summary>
		/// Gets the OblaLio tcp client channel based on the channel name.
		/// </summary>
		/// <returns>The client channel if registered. Otherwise, null.</returns>
		public static TcpClientChannel GetClientChannel()
		{
			return ChannelServices.GetChannel(clientName) as TcpClientChannel;
		}

		/// <summary>
		/// Registers the OblaLio tcp client channel. The name is formatted to make it easier to
		/// find when debugging. No ports are registered since clients don't listen for calls. The
		/// timeout is set to 10 seconds to facilitate debugging (if the process is paused, the client
		/// does not immediately timeout). The retry count is set to 0. In general, remoting should not
		/// be leveraged to enhance reliability since it adds more interprocess communication.
		/// </summary>
		public static TcpClientChannel RegisterClientChannel()
		{
			TcpClientChannel channel = GetClientChannel();
			if (channel != null)
			{
				return channel;
			}
			IDictionary props = new ListDictionary();
			props["name"] = clientName;
			props["timeout"] = 10000;
			props["retryCount"] = 0;
			channel = new TcpClientChannel(props, null);
			ChannelServices.RegisterChannel(channel, true);
			return channel;
		}

		/// <summary>
		/// Gets the OblaLio tcp server channel based on the channel name.
		/// </summary>
		/// <returns>The server channel if registered. Otherwise, null.</returns>
		public static TcpServerChannel GetServerChannel()
		{
			return ChannelServices.GetChannel(serverName) as TcpServerChannel;
		}

		/// <summary>
		/// Registers the OblaLio tcp server channel. The name is formatted to make it easier to
		/// find when debugging. The port is chosen automatically. The server sink is configured to
		/// serialize all of the data that is passed across.
		/// </summary>
		public static TcpServerChannel RegisterServerChannel()
		{
			TcpServerChannel channel = GetServerChannel();
			if (channel != null)
			{
				return channel;
			}
			BinaryServerFormatterSinkProvider clientProvider = new BinaryServerFormatterSinkProvider();
			clientProvider.TypeFilterLevel = TypeFilterLevel.Full;
			channel = new TcpServerChannel(serverName, 0, clientProvider);
			ChannelServices.RegisterChannel(channel, true);
			return channel;
		}

		/// <summary>
		/// Formats a URL root for a specific machine and port number.
		/// </summary>
		/// <param name="machineName">The name of the computer running the process (use "localhost"
		/// for the current machine).</param>
		/// <param name="portNumber">The port on the destination machine. Use 0 to choose randomly.</param>
		/// <returns>The URL root, starting with protocol, ending with a forward slash.</returns>
		public static string FormatUrlRoot(string machineName, int portNumber)
		{
			if (ProcessHelper.IsLocal(machineName))
			{
				machineName = "127.0.0.1";
			}
			return String.Format("tcp://{0}:{1}/", machineName, portNumber);
		}

		/// <summary>
		/// Gets the automatically chosen port number from a channel started remotely.
		/// </summary>
		/// <returns>The port number.</returns>
		public static int GetPortNumber(TcpServerChannel channel)
		{
			string text = ((ChannelDataStore)channel.ChannelData).ChannelUris[0];
			return Int32.Parse(text.Substring(text.LastIndexOf(':') + 1));
		}
	}
}
