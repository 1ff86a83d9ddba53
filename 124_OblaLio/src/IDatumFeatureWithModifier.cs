namespace OblaLio
{
    /// <summary>
    /// Tuple interface containing a datum feature with an associated modifier
    /// </summary>
    public interface IDatumFeatureWithModifier
    {
        /// <summary>
        /// Gets the datum feature
        /// </summary>
        IDatumFeature DatumFeature { get; }

        /// <summary>
        /// Gets the material condition modifier
        /// </summary>
        MaterialConditionModifier Modifier { get; }

        /// <summary>
        /// Gets whether there is a material boundary modifier
        /// </summary>
        bool FreeState { get; }

        /// <summary>
        /// Gets whether there is a translation modifier
        /// </summary>
        bool TranslationModifier { get; }

    }
}
