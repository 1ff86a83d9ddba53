/*
 * MappingControlUndefined is 0, so a default-initialized value means undefined.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingControlType
	{
		MappingControlUndefined,
		MappingProgramControlled,
		MappingManualControlled
	}
}
