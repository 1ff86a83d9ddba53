/*
 * Four probe scopes, 0 to 3: geometry, location, id, global.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSProbeType : int
	{	// Members:
		kGeometryScopedProbe = 0,
		kLocationProbe = 1,
		kDSIdScopedProbe = 2,
		kGlobalScopedProbe = 3
	}
}
