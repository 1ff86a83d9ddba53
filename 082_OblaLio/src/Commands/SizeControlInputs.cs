using BriveVik.MeshModeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// The inputs of an edge or face size control, as the size tools and the size control commands
    /// pass them (the managed form of SizeControlInputsFE). A value type: copies are independent.
    /// </summary>
    public struct SizeControlInputs
    {
        /// <summary>
        /// Element size or number of divisions.
        /// </summary>
        public AnalysisEdgeControlSizeMode SizeMode;

        /// <summary>
        /// Element size, used in element size mode; null when not given.
        /// </summary>
        public double? ElementSize;

        /// <summary>
        /// Number of divisions, used in division mode.
        /// </summary>
        public int NumberDivision;

        public AnalysisSizeControlBehavior Behavior;

        /// <summary>
        /// Bias of the edge seed points.
        /// </summary>
        public AnalysisMeshControlBiasType Bias;

        /// <summary>
        /// Which of the bias values below is used.
        /// </summary>
        public BiasOptions BiasOption;

        public double BiasFactor;

        public double BiasGrowthRate;

        /// <summary>
        /// End spacings and growth ratios of a bias given by heights and growth rates.
        /// </summary>
        public double LeftSpacing;

        public double RightSpacing;

        public double LeftGrowthRate;

        public double RightGrowthRate;

        /// <summary>
        /// The face size control's advanced inputs (the size tools and the scripting's face size
        /// controls fill them): the size function and its defeature size, growth rate and height;
        /// the curvature function's minimum size and normal angle; the proximity function's
        /// direction, source, minimum size and cells across a gap. Null leaves the mesher's default.
        /// </summary>
        public OblaLio.SizeFunctionType? SizeFunction;

        public double? DefeatureSize;

        public double? GrowthRate;

        public double? GrowthHeight;

        public double? CurvatureMinSize;

        public double? CurvatureNormalAngle;

        public OblaLio.ProximityDirectionType? ProximityDirection;

        public OblaLio.ProximitySizeFunctionSourcesType? ProximitySizeFunctionSource;

        public double? ProximityMinSize;

        public int? NumCellsAcrossGap;
    }
}
