/*
 * Patch conforming triangle surface mesher choice: automatically determined or advancing front.
 */
namespace OblaLio.Api.V19.Analysis
{
    public enum PatchConformingTriangleSurfaceMesher
    {
        AutomaticallyDetermined,
        AdvancingFront
    }
}
