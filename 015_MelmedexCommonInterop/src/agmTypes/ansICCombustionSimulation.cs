namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Combustion Simulation Options
    /// </summary>
    public enum ansICCombustionSimulation
    {
        /// <summary>
        /// Zero, the default, simulates a sector.
        /// </summary>
        SECTOR = 0,            //"Sector"
        FULL_ENGINE_FULLCYCLE = 1,   //"Full Engine - Full Cycle"
        FULL_ENGINE_IVCTOEVO = 2     //"Full Engine - IVC to EVO"
    }
}
