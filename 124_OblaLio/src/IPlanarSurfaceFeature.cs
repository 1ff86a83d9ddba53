using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A GD&amp;T feature made of coplanar faces.
    /// </summary>
    public interface IPlanarSurfaceFeature : IFeature
    {
        new IPlanarSurfaceFeatureDef Definition { get; }

        bool TryGetGeometry(out IPlane plane);
    }
}
