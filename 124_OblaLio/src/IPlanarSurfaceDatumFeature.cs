using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A datum feature made of planar faces; its simulated datum is a plane.
    /// </summary>
    public interface IPlanarSurfaceDatumFeature : IDatumFeature
    {
        new IPlanarSurfaceDatumFeatureDef Definition { get; }

        bool TryGetSimulatedDatum(out IPlane plane);
    }
}
