/*
 * Occurrence of a feature control frame that is also a transform occurrence, with Original and
 * Master typed as IFeatureControlFrame.
 */
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IFeatureControlFrameOcc : IFeatureControlFrame, IOccurrence<IFeatureControlFrame>, ITransformOcc{
        new IFeatureControlFrame Original { get; }
        new IFeatureControlFrame Master { get; }
    }
}
