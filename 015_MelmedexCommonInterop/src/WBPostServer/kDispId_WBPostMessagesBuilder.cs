namespace Melmedex.Common.Interop.WBPostServer
{
	
	/// <summary>
	/// Dispatch interface Map for WBPostMessagesBuilder
	/// </summary>
	public enum kDispId_WBPostMessagesBuilder
	{
		
		/// <summary>
		/// DISPID for AddMessage
		/// </summary>
		DISPID_WBPostMessagesBuilderAddMessage = 1,
		
		/// <summary>
		/// DISPID for Clear
		/// </summary>
		DISPID_WBPostMessagesBuilderClear = 2,
	}
}
