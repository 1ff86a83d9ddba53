/*
 * Three side kinds: unknown 0, reference 1, mobile 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSObjectSideType : int
	{	// Members:
		kDSObjectSideTypeUnknown = 0,
		kDSObjectSideTypeReference = 1,
		kDSObjectSideTypeMobile = 2
	}
}
