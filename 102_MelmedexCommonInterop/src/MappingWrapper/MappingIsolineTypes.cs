/*
 * Isoline style is solid (0, the default) or dashed (1).
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingIsolineTypes
	{
		IsolineSolid,
		IsolineDashed
	}
}
