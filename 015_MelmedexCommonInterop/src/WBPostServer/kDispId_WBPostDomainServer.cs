namespace Melmedex.Common.Interop.WBPostServer
{
	
	/// <summary>
	/// Dispatch interface Map for WBPostDomainServer
	/// </summary>
	public enum kDispId_WBPostDomainServer
	{
		
		/// <summary>
		/// DISPID for NumSubdomains
		/// </summary>
		DISPID_WBPostDomainServerNumSubdomains = 1,
		
		/// <summary>
		/// DISPID for Subdomain
		/// </summary>
		DISPID_WBPostDomainServerSubdomain = 2,
	}
}
