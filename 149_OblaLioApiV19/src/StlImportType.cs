/*
 * STL import results: connected or simple faceted, or solid or surface, optionally with merged
 * faces.
 */
namespace OblaLio.Api.V19
{
    public enum StlImportType
    {
        ConnectedFaceted, SimpleFaceted, SolidOrSurface, SolidOrSurfaceMergeFaces
    }
}
