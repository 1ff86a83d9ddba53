using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the definition of the information about the feature represented by the parent part.
    /// </summary>
    public interface IDatumFeatureDef : IVersionedDefinition, IHasLayerDef, IHasVisibilityDef
    {
        /// <inheritdoc />
        new IDatumFeature GetEvaluation(IEvalContext context);

        /// <summary>Gets or sets the label.</summary>
        /// <since>5.1</since>
        string Label { get; set; }

        /// <summary>Gets the feature moniker associated with this datum feature.</summary>
        /// <since>5.1</since>
        IMoniker<IFeature> FeatureMoniker { get; }

        /// <summary>
        /// Gets the Geomentric Dimensioning &amp; Tolerancing standard the datum feature was created with.
        /// </summary>
        /// <remarks>
        /// This is passed to the definition when created and may not be changed
        /// </remarks>
        /// <since>6.1.1</since>
        GDTStandard Standard { get; }
    }
}
