using OblaLio.Geometry;
namespace OblaLio{
    /// <summary>
    /// A geometric evaluation of finite extent: it has a bounding box and extreme points.
    /// </summary>
    public interface IBoundedGeometric : IEvaluation, IHasMoniker<IBoundedGeometric>, IBoundedSpatial {
        new IMoniker<IBoundedGeometric> Moniker { get; }
        new IMoniker<IBoundedGeometric> GetTargetMoniker(IEvalContext sourceContext);
        /// <summary>
        /// The bounded geometry (box, extreme points and span) of this evaluation, where it has one.
        /// </summary>
        bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry);
    }
}
