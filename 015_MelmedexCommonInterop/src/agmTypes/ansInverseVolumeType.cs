namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Inverse volume options.
    /// </summary>
    public enum ansInverseVolumeType
    {
        /// <summary>
        /// Zero, the default, builds the inverse volume by cavity.
        /// </summary>
        ANS_IV_BY_CAVITY = 0,
        ANS_IV_BY_CAPS = 1,
    }
}
