namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Extent type - Represents the type of extent for an extrusion, revolve, etc.
    /// </summary>
    public enum ansExType
    {
        /// <summary>
        /// Zero, the default, is a fixed extent; the other values end the extent at geometry rather
        /// than at a distance.
        /// </summary>
        ANS_EXTENT_FIXED = 0,
        ANS_EXTENT_THRUALL = 1,
        ANS_EXTENT_TONEXT = 2,
        ANS_EXTENT_TOFACE = 3,
        ANS_EXTENT_TOSURFACE = 4,
    }
}
