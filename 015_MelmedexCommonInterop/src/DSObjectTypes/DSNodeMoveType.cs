/*
 * Two node move modes: manual as 0, by file as 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNodeMoveType : int
	{	// Members:
		kNodeMoveManual = 0,
		kNodeMoveByFile = 1
	}
}
