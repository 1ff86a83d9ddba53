namespace OblaLio.Api.V19
{
    /// <summary>
    /// Bit flags. All is -1, so every bit is set and a test such as (All &amp; Size) != 0 is always
    /// true.
    /// </summary>
    [System.Flags]
    public enum ImageLock
    {
        /// <summary>
        /// No aspects of this image are locked
        /// </summary>
        None = 0,
        /// <summary>
        /// The size of this image is locked (the width:height ratio will be preserved)
        /// </summary>
        Size = 1,
        /// <summary>
        /// The location of this image is locked (it will not be allowed to be selected or moved)
        /// </summary>
        Location = 2,
        /// <summary>
        /// All aspects of this image are locked
        /// </summary>
        All = -1
    }
}
