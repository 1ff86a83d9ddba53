namespace Melmedex.Common.Interop.WBPostServer
{
	
	/// <summary>
	/// Dispatch interface Map for WBPostCoordSystem
	/// </summary>
	public enum kDispId_WBPostCoordSystem
	{
		
		/// <summary>
		/// DISPID for Type
		/// </summary>
		DISPID_WBPostCoordSystemType = 1,
		
		/// <summary>
		/// DISPID for OriginX
		/// </summary>
		DISPID_WBPostCoordSystemOriginX = 3,
		
		/// <summary>
		/// DISPID for OriginY
		/// </summary>
		DISPID_WBPostCoordSystemOriginY = 4,
		
		/// <summary>
		/// DISPID for OriginZ
		/// </summary>
		DISPID_WBPostCoordSystemOriginZ = 5,
		
		/// <summary>
		/// DISPID for XAxisX
		/// </summary>
		DISPID_WBPostCoordSystemXAxisX = 6,
		
		/// <summary>
		/// DISPID for XAxisY
		/// </summary>
		DISPID_WBPostCoordSystemXAxisY = 7,
		
		/// <summary>
		/// DISPID for XAxisZ
		/// </summary>
		DISPID_WBPostCoordSystemXAxisZ = 8,
		
		/// <summary>
		/// DISPID for YAxisX
		/// </summary>
		DISPID_WBPostCoordSystemYAxisX = 9,
		
		/// <summary>
		/// DISPID for YAxisY
		/// </summary>
		DISPID_WBPostCoordSystemYAxisY = 10,
		
		/// <summary>
		/// DISPID for YAxisZ
		/// </summary>
		DISPID_WBPostCoordSystemYAxisZ = 11,
		
		/// <summary>
		/// DISPID for ZAxisX
		/// </summary>
		DISPID_WBPostCoordSystemZAxisX = 12,
		
		/// <summary>
		/// DISPID for ZAxisY
		/// </summary>
		DISPID_WBPostCoordSystemZAxisY = 13,
		
		/// <summary>
		/// DISPID for ZAxisZ
		/// </summary>
		DISPID_WBPostCoordSystemZAxisZ = 14,
		
		/// <summary>
		/// DISPID for Locate
		/// </summary>
		DISPID_WBPostCoordSystemLocate = 15,
		
		/// <summary>
		/// DISPID for OrientByVectors
		/// </summary>
		DISPID_WBPostCoordSystemOrientByVectors = 16,
	}
}
