/*
 * Two parameter kinds, double 1 and string 2; 0 names none.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSParameterType : int
	{	// Members:
		kDouble = 1,
		kString = 2
	}
}
