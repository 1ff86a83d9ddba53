using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The common base of datums (planes, lines, axes, points) and of objects that act as one.
    /// </summary>
    public interface IDatumBase : IGeometric, IBounded, ITransformable, IScalable
    {
    }
}
