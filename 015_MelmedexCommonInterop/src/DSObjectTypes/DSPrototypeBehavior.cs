/*
 * Behavior is none 0 or construction body 1; none is the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPrototypeBehavior : int
	{	// Members:
		kBehaviorNone = 0,
		kBehaviorConstructionBody = 1
	}
}
