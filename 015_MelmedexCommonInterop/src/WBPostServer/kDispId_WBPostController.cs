namespace Melmedex.Common.Interop.WBPostServer
{
	
	/// <summary>
	/// Dispatch interface Map for WBPostController
	/// </summary>
	public enum kDispId_WBPostController
	{
		
		/// <summary>
		/// DISPID for DefineResult
		/// </summary>
		DISPID_WBPostControllerDefineResult = 1,
		
		/// <summary>
		/// DISPID for DeleteResult
		/// </summary>
		DISPID_WBPostControllerDeleteResult = 2,
		
		/// <summary>
		/// DISPID for Calculate
		/// </summary>
		DISPID_WBPostControllerCalculate = 3,
		
		/// <summary>
		/// DISPID for GetResult
		/// </summary>
		DISPID_WBPostControllerGetResult = 4,
		
		/// <summary>
		/// DISPID for GetFileStats
		/// </summary>
		DISPID_WBPostControllerGetFileStats = 5,
		
		/// <summary>
		/// DISPID for GetMessages
		/// </summary>
		DISPID_WBPostControllerGetMessages = 6,
		
		/// <summary>
		/// DISPID for Clear
		/// </summary>
		DISPID_WBPostControllerClear = 7,
	}
}
