namespace OblaLio
{
    public enum TranslatorLabelerType
    {
        /// <summary>
        /// UnknownLabeler is the zero default.
        /// </summary>
        UnknownLabeler,
        WelsaZaLabeler,
        SpatialIOpLabeler,

        /// <summary>
        /// No labeler: what a document's import data holds when it has none.
        /// </summary>
        None = UnknownLabeler,
        SpatialIOpTranslatorLabeler = SpatialIOpLabeler,

        /// <summary>
        /// The type the SpatialIOpTranslatorLabeler gives, read back as one.
        /// </summary>
        Labeler = SpatialIOpLabeler,

        /// <summary>
        /// The type the WelsaZaLabeler gives, read back as one.
        /// </summary>
        GeometryOnly = WelsaZaLabeler
    }
}
