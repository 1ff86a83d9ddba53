using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Represents the user-specified information for a Between feature that has evaluated.
    /// </summary>
    public interface IBetweenFeature : IFeature, INonCommonCompositeFeature
    {
        /// <summary>
        /// The immutable definition of this evaluation info.
        /// </summary>
        IBetweenFeatureDef Definition { get; }

        /// <summary>
        /// User-specified base name used for when labeling the My Nominals on the From Body
        /// </summary>
        string FromLabel { get; set; }
        /// <summary>
        /// User-specified base name used for when labeling the My Nominals on the To Body
        /// </summary>
        string ToLabel { get; set; }
    }
}
