namespace OblaLio
{
    /// <summary>
    /// Define indexes for standard vector selection onto the global axes
    /// <see cref="IDatumReferenceFrame"/>
    /// </summary>
    public enum StandardVectorCode
    {
        /// <summary>
        /// Zero is a real code meaning no direction.
        /// </summary>
        Zero    = 0,

        DirX    = 1,
        DirY    = 2,
        DirZ    = 3,

        /// <summary>
        /// Code 4 is skipped, so each minus code equals its plus code plus 4: MinusDirX 5,
        /// MinusDirY 6, MinusDirZ 7. Every code fits in 3 bits.
        /// </summary>
        MinusDirX   = 5,
        MinusDirY   = 6,
        MinusDirZ   = 7,
    }
}
