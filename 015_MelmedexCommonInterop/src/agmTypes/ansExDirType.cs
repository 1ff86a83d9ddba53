namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Extent type - Represents the direction based on the initial direction
    /// </summary>
    public enum ansExDirType
    {
        /// <summary>
        /// Zero keeps the initial direction; the other values are relative to it.
        /// </summary>
        ANS_DIR_NORMAL = 0,
        ANS_DIR_REVERSED = 1,
        ANS_DIR_SYMMETRIC = 2,
        ANS_DIR_ASYMMETRIC = 3,
    }
}
