namespace OblaLio
{
    public enum TranslatorLabelerType
    {
        /// <summary>
        /// UnknownLabeler is the zero default.
        /// </summary>
        UnknownLabeler,
        WelsaZaLabeler,
        SpatialIOpLabeler
    }
}
