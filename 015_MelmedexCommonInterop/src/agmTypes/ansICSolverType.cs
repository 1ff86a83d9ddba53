namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Solver Options
    /// </summary>
    public enum ansICSolverType
    {
        /// <summary>
        /// Zero, the default, selects the first solver.
        /// </summary>
        FLUENT = 0,       //"Fluent"
        FORTE = 1         //"Forte"
    }
}
