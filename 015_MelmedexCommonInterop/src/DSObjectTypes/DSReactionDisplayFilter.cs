/*
 * Reaction display: all 0, none 1, components 2, magnitude 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSReactionDisplayFilter : int
	{	// Members:
		kShowAllReactions = 0,
		kShowNoReactions = 1,
		kShowComponentReactions = 2,
		kShowMagnitudeReactions = 3
	}
}
