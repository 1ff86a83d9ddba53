/*
 * Warning codes, one bit each; 0x3 means SomeNodesNotMapped plus SomeNodesFoundOutside.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MapWarningCodes
	{
		SomeNodesNotMapped = 1,
		SomeNodesFoundOutside = 2,
		MaximumDistanceGrowth = 4,
		ExtrapolatedOutsideLimit = 8,
		CDBHasShellsAndSolids = 0x10,
		CustomWarningMessage = 0x20,
		CDBHasNoElements = 0x40
	}
}
