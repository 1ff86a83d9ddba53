/*
 * Carries repair messages in a status event, either one message with a remove flag or a list of
 * messages, and takes the status text from the single or first message.
 */
namespace LorlaLin
{
	    using System.Collections.Generic;
    using OblaLio;
    using BriveVik.MeshModeler;

	public class DynamicMessageEventArgs : StatusEventArgs
	{
		public IDynamicMeshMessage RepairMessage { get; private set; }

		public IList<IDynamicMeshMessage> RepairMessages { get; private set; }

		public bool Remove { get; private set; }

		public DynamicMessageEventArgs()
		{
		}

		/// <summary>
		/// newMessages[0] is read before the body runs, so a null or empty list fails here.
		/// </summary>
		public DynamicMessageEventArgs(IList<IDynamicMeshMessage> newMessages)
			: base(newMessages[0].Message)
		{
			this.RepairMessages = newMessages;
		}

		/// <summary>
		/// Each message constructor sets only one of RepairMessage and RepairMessages, so the other
		/// stays null; Remove defaults to false.
		/// </summary>
		public DynamicMessageEventArgs(IDynamicMeshMessage message, bool remove = false)
			: base(message.Message)
		{
			this.RepairMessage = message;
			this.Remove         = remove;
		}
	}
}
