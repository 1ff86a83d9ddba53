namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Sector Decomposition Options
    /// </summary>
    public enum ansICSectorDecompType
    {
        /// <summary>
        /// Zero, the default, is the complete sector.
        /// </summary>
        COMPLETE = 0,  //"Complete Sector"
        FROM_SECTOR = 1,   //"From Sector"
    }
}
