namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// OO
    /// </summary>
    public enum ansOO
    {
        /// <summary>
        /// Zero, the default, is Off.
        /// </summary>
        Off = 0,
        On = 1,
    }
}
