namespace Melmedex.Common.Interop.WBPostServer
{
	
	/// <summary>
	/// Dispatch interface Map for ConfigurableFromCAERepRaw
	/// </summary>
	public enum kDispId_ConfigurableFromCAERepRaw
	{
		
		/// <summary>
		/// DISPID for DefineResult
		/// </summary>
		DISPID_ConfigurableFromCAERepRawDefineResult = 1,
		
		/// <summary>
		/// DISPID for DefineResult2
		/// </summary>
		DISPID_ConfigurableFromCAERepRawDefineResult2 = 2,
	}
}
