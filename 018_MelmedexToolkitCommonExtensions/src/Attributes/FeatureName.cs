namespace Melmedex.Toolkit.Common.Extensions.Attributes
{
    /// <summary>
    /// The product features that an item marked with <see cref="FeatureAttribute"/> belongs to;
    /// <see cref="Helpers.FeatureManager"/> enables them by name.
    /// </summary>
    public enum FeatureName
    {
        /// <summary>
        /// Thermal (IcePak) modeling.
        /// </summary>
        IcePak,

        /// <summary>
        /// Mechanical modeling.
        /// </summary>
        MechanicalModeling,
    }
}
