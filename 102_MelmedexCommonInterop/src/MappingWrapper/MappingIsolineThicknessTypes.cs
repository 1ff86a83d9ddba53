/*
 * Isoline thickness is single (0), double (1) or triple (2).
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingIsolineThicknessTypes
	{
		IsolineSingle,
		IsolineDouble,
		IsolineTriple
	}
}
