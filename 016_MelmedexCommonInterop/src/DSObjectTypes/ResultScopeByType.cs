/*
 * Codes run 0 to 3, and k1Sigma is 0, so each sigma name's digit is one more than its value.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum ResultScopeByType
	{
		k1Sigma	= 0,
		k2Sigma	= 1,
		k3Sigma	= 2,
		kUserDefined = 3
	}
}
