namespace Melmedex.Common.Interop.WBPostServer
{
	
	/// <summary>
	/// Dispatch interface Map for WBPostCyclicResultQuery
	/// </summary>
	public enum kDispId_WBPostCyclicResultQuery
	{
		
		/// <summary>
		/// DISPID for NumSectors
		/// </summary>
		DISPID_WBPostCyclicResultQueryNumSectors = 1,
		
		/// <summary>
		/// DISPID for CyclicCoordinateSystem
		/// </summary>
		DISPID_WBPostCyclicResultQueryCyclicCoordinateSystem = 2,
		
		/// <summary>
		/// DISPID for CyclicPhaseAngle
		/// </summary>
		DISPID_WBPostCyclicResultQueryCyclicPhaseAngle = 3,
		
		/// <summary>
		/// DISPID for DisplayRangeBeginSector
		/// </summary>
		DISPID_WBPostCyclicResultQueryDisplayRangeBeginSector = 4,
		
		/// <summary>
		/// DISPID for DisplayRangeNumSectors
		/// </summary>
		DISPID_WBPostCyclicResultQueryDisplayRangeNumSectors = 5,
		
		/// <summary>
		/// DISPID for PostMethod
		/// </summary>
		DISPID_WBPostCyclicResultQueryPostMethod = 6,
	}
}
