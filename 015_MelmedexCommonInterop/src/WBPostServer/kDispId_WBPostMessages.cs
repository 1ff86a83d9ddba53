namespace Melmedex.Common.Interop.WBPostServer
{
	
	/// <summary>
	/// Dispatch interface Map for WBPostMessages
	/// </summary>
	public enum kDispId_WBPostMessages
	{
		
		/// <summary>
		/// DISPID for Count
		/// </summary>
		DISPID_WBPostMessagesCount = 1,
		
		/// <summary>
		/// DISPID for Format
		/// </summary>
		DISPID_WBPostMessagesFormat = 2,
		
		/// <summary>
		/// DISPID for Content
		/// </summary>
		DISPID_WBPostMessagesContent = 3,
	}
}
