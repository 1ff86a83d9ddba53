/*
 * Plain ordinals, not bit flags: SolidsAndSurfaces is 4, not Solids plus Surfaces (3).
 */
namespace OblaLio.Api.V19
{
	public enum MixedImportResolution
	{
		None = 0,
		Solids = 1,
		Surfaces = 2,
		Lines = 3,
		SolidsAndSurfaces = 4,
		SolidsAndLines = 5,
		SurfacesAndLines = 6,
		SolidsSurfacesAndLines = 7
	}
}
