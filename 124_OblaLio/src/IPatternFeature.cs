using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A GD&amp;T feature made from a pattern (used for GD&amp;T simulations).
    /// </summary>
    public interface IPatternFeature : IFeature
    {
        new IPatternFeatureDef Definition { get; }

        bool TryGetGeometry(out ILine axis);
    }
}
