using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents an occurrence of the evaluation of the information about the feature.
    /// </summary>
    public interface IDatumFeatureOcc : IDatumFeature, IOccurrence<IDatumFeature>, ITransformOcc
    {
        /// <summary>Gets the original datum feature</summary>
        new IDatumFeature Original { get; }

        /// <summary>Gets the master datum feature</summary>
        new IDatumFeature Master { get; }
    }
}
