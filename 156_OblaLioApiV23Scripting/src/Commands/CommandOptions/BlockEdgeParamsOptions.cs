using OblaLio.Scripting;
using OblaLio.Api.V23.Scripting.Commands;


namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Edge mesh controller parameter options.
    /// </summary>
    public class BlockEdgeParamsOptions
    {
        /// <summary>
        /// Get or set the size mode.
        /// </summary>
        [LocalizedParameter("SizeMode", "ScriptSizeMode")]
        public AnalysisEdgeControlSizeMode SizeMode { get; set; }

        /// <summary>
        /// Get or set the element size.
        /// </summary>
        [ValueParameter("ElementSize", ScriptValueType.Real, true, "ScriptElementSize")]
        public double? ElementSize { get; set; }

        /// <summary>
        /// Get or set the number of division.
        /// </summary>
        [IntValidation("NumberDivision", true, "ScriptNumberDivision")]
        public int NumberDivision { get; set; }

        /// <summary>
        /// Get or set the behavior.
        /// </summary>
        [LocalizedParameter("Behavior", "ScriptBehavior")]
        public AnalysisSizeControlBehavior Behavior { get; set; }

        /// <summary>
        /// Get or set the bias.
        /// </summary>
        [LocalizedParameter("Bias", "ScriptBias")]
        public AnalysisMeshControlBiasType Bias { get; set; }

        /// <summary>
        /// Get or set the bias option.
        /// </summary>
        [LocalizedParameter("BiasOption", "ScriptBiasOption")]
        public BiasOptions BiasOption { get; set; }

        /// <summary>
        /// Get or set the bias factor.
        /// </summary>
        [ValueParameter("BiasFactor", ScriptValueType.Ratio, true, "ScriptBiasFactor")]
        public double BiasFactor { get; set; }

        /// <summary>
        /// Get or set the left spacing.
        /// </summary>
        [ValueParameter("LeftSpacing", ScriptValueType.Real, true, "ScriptLeftSpacing")]
        public double LeftSpacing { get; set; }

        /// <summary>
        /// Get or set the right spacing.
        /// </summary>
        [ValueParameter("RightSpacing", ScriptValueType.Real, true, "ScriptRightSpacing")]
        public double RightSpacing { get; set; }

        /// <summary>
        /// Get or set the left growth rate.
        /// </summary>
        [ValueParameter("LeftGrowthRate", ScriptValueType.Ratio, true, "ScriptLeftGrowthRate")]
        public double LeftGrowthRate { get; set; }

        /// <summary>
        /// Get or set the right growth rate.
        /// </summary>
        [ValueParameter("RightGrowthRate", ScriptValueType.Ratio, true, "ScriptRightGrowthRate")]
        public double RightGrowthRate { get; set; }

        /// <summary>
        /// Get or set the indication of whether to copy to parallel edges.
        /// </summary>
        [ValueParameter("CopyToParallelEdges", ScriptValueType.Ratio, true, "ScriptCopyToParallelEdges")]
        public bool CopyToParallelEdges { get; set; }

        /// <summary>
        /// Get or set the indication of whether to link parallel block edges.
        /// </summary>
        [ValueParameter("LinkSourceBlockEdge", ScriptValueType.Ratio, true, "ScriptLinkSourceBlockEdge")]
        public int LinkSourceBlockEdge { get; set; }
    }
}
