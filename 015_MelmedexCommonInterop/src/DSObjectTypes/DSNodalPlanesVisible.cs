/*
 * Chooses between showing all nodal planes (0) or a range (1).
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNodalPlanesVisible : int
	{	// Members:
		kDisplayAll = 0,
		kDisplayRange = 1
	}
}
