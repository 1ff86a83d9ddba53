namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Piston Creation Options
    /// </summary>
    public enum ansICPistonType
    {
        /// <summary>
        /// Zero, the default, always creates the piston.
        /// </summary>
        ALWAYS = 0,            //"Always create piston"
        WHEN_POSSIBLE = 1,     //"Create piston when possible"
        SINGLE_CHAMBER = 2     //"Use single chamber mesh"
    }
}
