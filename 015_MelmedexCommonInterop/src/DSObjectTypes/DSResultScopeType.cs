/*
 * Result scopes 0 to 4: geometry, location, boundary, contact, remote point.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSResultScopeType : int
	{ // Members:
		kGeometryScopedResult = 0,
		kLocationScopedResult = 1,
		kBoundaryScopedResult = 2,
		kContactScopedResult = 3,
		kRemotePointScopedResult = 4
	}
}
