namespace Melmedex.Common.Interop.WBPostServer
{
	
	/// <summary>
	/// Dispatch interface Map for WBPostFileStats
	/// </summary>
	public enum kDispId_WBPostFileStats
	{
		
		/// <summary>
		/// DISPID for Filename
		/// </summary>
		DISPID_WBPostFileStatsFilename = 1,
		
		/// <summary>
		/// DISPID for NumDataSets
		/// </summary>
		DISPID_WBPostFileStatsNumDataSets = 2,
		
		/// <summary>
		/// DISPID for DataSetId
		/// </summary>
		DISPID_WBPostFileStatsDataSetId = 3,
		
		/// <summary>
		/// DISPID for DataSetTime
		/// </summary>
		DISPID_WBPostFileStatsDataSetTime = 4,
	}
}
