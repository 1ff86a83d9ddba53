/*
 * Occurrence of a feature that is also a transform occurrence, typed as IFeature.
 */
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IFeatureOcc : IFeature, IOccurrence<IFeature>, ITransformOcc{
        new IFeature Original { get; }
        new IFeature Master { get; }
    }
}
