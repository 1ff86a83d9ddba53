namespace Melmedex.Common.Interop.ProximityDetection
{
	/// <summary>
	/// Values cross COM as integers, so each member's number must stay as written or the native
	/// side reads a different scope.
	/// </summary>
	public enum ProxySearchScopeEnum
	{
		//Searches all active external faces in the tree.
		PROXY_SEARCH_ACROSS_ALL = 0,
		//Searches across the body for other faces
		PROXY_SEARCH_ACROSS_BODY = 1,
		//Seaches across the part for other faces
		PROXY_SEARCH_ACROSS_PART = 2,
	};
	public enum ProxyCylinderScopeEnum
	{
		//Includes Cylindrical faces
		PROXY_INCLUDE_CYCL_FACE = 0,
		//Excludes Cylindrical faces
		PROXY_EXCLUDE_CYCL_FACE = 1,
		//Includes only cylindrical faces
		PROXY_ONLY_CYCL_FACE = 2,

	};
}
