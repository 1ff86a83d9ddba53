/*
 * Holds the settings for creating an edge size control, each exposed to scripts through a
 * parameter attribute. There is no constructor, so every member starts at its language default:
 * enums at their zero value, numbers at 0 and ElementSize at null. ElementSize is the only
 * nullable member, so it alone can show that no value was given. For the others, an explicit 0
 * cannot be told apart from an unset one.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class CreateEdgeSizeControlOptions
    {
        [LocalizedParameter("SizeMode", "ScriptSizeMode")]
        public AnalysisEdgeControlSizeMode SizeMode { get; set; }

        /// <summary>
        /// Null means no element size was given, which is distinct from a size of 0.
        /// </summary>
        [ValueParameter("ElementSize", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptElementSize")]
        public double? ElementSize { get; set; }

        [IntValidation("NumberDivision", int.MinValue, int.MaxValue, true, "ScriptNumberDivision")]
        public int NumberDivision { get; set; }

        [LocalizedParameter("Behavior", "ScriptBehavior")]
        public AnalysisSizeControlBehavior Behavior { get; set; }

        [LocalizedParameter("Bias", "ScriptBias")]
        public AnalysisMeshControlBiasType Bias { get; set; }

        [LocalizedParameter("BiasOption", "ScriptBiasOption")]
        public BiasOptions BiasOption { get; set; }

        /// <summary>
        /// BiasFactor and the two growth rates are typed as plain numbers, while ElementSize and
        /// the two spacings are typed as lengths.
        /// </summary>
        [ValueParameter("BiasFactor", ScriptValueType.Number, double.MinValue, double.MaxValue, true, "ScriptBiasFactor")]
        public double BiasFactor { get; set; }

        [ValueParameter("LeftSpacing", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptLeftSpacing")]
        public double LeftSpacing { get; set; }

        [ValueParameter("RightSpacing", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptRightSpacing")]
        public double RightSpacing { get; set; }

        [ValueParameter("LeftGrowthRate", ScriptValueType.Number, double.MinValue, double.MaxValue, true, "ScriptLeftGrowthRate")]
        public double LeftGrowthRate { get; set; }

        [ValueParameter("RightGrowthRate", ScriptValueType.Number, double.MinValue, double.MaxValue, true, "ScriptRightGrowthRate")]
        public double RightGrowthRate { get; set; }
    }
}
