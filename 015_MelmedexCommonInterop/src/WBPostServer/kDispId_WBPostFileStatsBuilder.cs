namespace Melmedex.Common.Interop.WBPostServer
{
	
	/// <summary>
	/// Dispatch interface Map for WBPostFileStatsBuilder
	/// </summary>
	public enum kDispId_WBPostFileStatsBuilder
	{
		
		/// <summary>
		/// DISPID for Filename
		/// </summary>
		DISPID_WBPostFileStatsBuilderFilename = 1,
		
		/// <summary>
		/// DISPID for FillDataSet
		/// </summary>
		DISPID_WBPostFileStatsBuilderFillDataSet = 2,
	}
}
