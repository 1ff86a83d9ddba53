/*
 * Mapping error codes, each a distinct single bit, so several fit in one integer; for example 0x5
 * holds MappingFailed and FileDoesNotExist together.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MapErrorCodes
	{
		MappingFailed = 1,
		InterpolationFailed = 2,
		FileDoesNotExist = 4,
		CDBMixedElementTypes = 8,
		ErrorOpeningFile = 0x10,
		VariableSizeError = 0x20,
		UnsupportedVariableType = 0x40,
		UnsupportedElementType = 0x80,
		UndefinedSourceNode = 0x100,
		SourceSurfaceNoShells = 0x200,
		TargetSurfaceNoShells = 0x400,
		FileContainsDuplicateNodes = 0x800,
		NoElementsForShapeFunction = 0x1000,
		UndefinedSourceTopology = 0x2000,
		CustomErrorMessage = 0x4000,
		InconsistentUnits = 0x8000,
		ECADDataReadFailed = 0x10000
	}
}
