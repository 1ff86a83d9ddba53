using System;
using OblaLio;

namespace OblaLio.Api.V19.Unsupported
{
	/// <summary>
	/// Represents an individual status message entry item.
	/// </summary>
	[Serializable]
	public class StatusItem
	{
		private readonly string statusMessage;
		private readonly StatusMessageType statusType;

		/// <summary>
		/// Gets the message associated with this status item.
		/// </summary>
		public string Message
		{
			get { return statusMessage; }
		}

		/// <summary>
		/// Gets the type of message.
		/// </summary>
		public StatusMessageType Type
		{
			get { return statusType; }
		}

		/// <summary>
		/// Only internal code creates items, so scripts see read-only status entries.
		/// </summary>
		internal StatusItem(string message, StatusMessageType type)
		{
			statusMessage = message;
			statusType = type;
		}
	}
}
