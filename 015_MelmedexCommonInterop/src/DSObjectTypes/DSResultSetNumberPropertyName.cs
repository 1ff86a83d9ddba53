/*
 * Three property names, 0 to 2: set number, mode and combination number.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResultSetNumberPropertyName : int
	{	// Members:
		DSResultSetNumberPropertyName_SetNumber = 0,
		DSResultSetNumberPropertyName_Mode = 1,
		DSResultSetNumberPropertyName_CombinationNumber = 2
	}
}
