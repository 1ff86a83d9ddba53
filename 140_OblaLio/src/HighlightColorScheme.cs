namespace OblaLio
{
    public enum HighlightColorScheme
    {
        /// <summary>
        /// Classic is 0, so an unset value means Classic, not Default.
        /// </summary>
        Classic = 0,
        Default = 1,
        Custom = 2,
        Precise = Default,
        ThinTransparent = 3,
    }
}
