/*
 * Facet merge options. The constructor sets KeepOriginal to false and UniteTolerance to 0.0, both
 * equal to the language defaults, so the assignments only spell out the starting values.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FacetMergeOptions
    {
        public FacetMergeOptions()
        {
            KeepOriginal = false;
            UniteTolerance = 0.0;
        }

        [LocalizedParameter("KeepOriginal", "ScriptKeepOriginal")]
        public bool KeepOriginal { get; set; }

        [ValueParameter("UniteTolerance", ScriptValueType.Number, double.MinValue, double.MaxValue, true, "ScriptUniteTolerance")]
        public double UniteTolerance { get; set; }
    }
}
