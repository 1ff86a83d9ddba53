/*
 * Numbering starts at 1, so All is 3, Mesh OR Variables, and 0 matches nothing.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingInitializationType
	{
		MappingInitializeMesh = 1,
		MappingInitializeVariables,
		MappingInitializeAll
	}
}
