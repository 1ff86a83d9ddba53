/*
 * Settings for repairing beam connections: a length used as the connection distance, and whether
 * only free beam ends are considered.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
     public class FixBeamConnectionsOptions : CommandOptionsBase
    {
        /// <summary>
        /// Writable static seed for Distance. A change applies to instances created afterwards, not
        /// to existing ones.
        /// </summary>
        [ValueParameter("DefaultDistance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDefaultDistance")]
        public static double DefaultDistance = 1e-4;

        [ValueParameter("Distance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDistance")]
        public double Distance { get; set; }

        [LocalizedParameter("FreeEndsOnly", "ScriptFreeEndsOnly")]
        public bool FreeEndsOnly { get; set; }

        public FixBeamConnectionsOptions()
        {
            Distance = DefaultDistance;
            // All beam ends are considered by default, not just free ones.
            FreeEndsOnly = false;
        }
    }
}
