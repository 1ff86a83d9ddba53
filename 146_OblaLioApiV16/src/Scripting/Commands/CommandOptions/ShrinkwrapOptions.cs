namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Shrinkwrap Options.
    /// </summary>
    public class ShrinkwrapOptions : CommandOptionsBase
    {
        #region Constructor
        /// <summary>
        /// The constructor of ShrinkwrapOptions.
        /// </summary>
        public ShrinkwrapOptions()
        {
            // MaxSize and MinSize both default to 0.01, because DefaultMaxGap and DefaultMinGap
            // are equal. AngleTolerance and SecondarySize stay null, meaning unset, and the
            // original bodies are not kept by default.
            MaxSize = DefaultMaxGap;
            MinSize = DefaultMinGap;
            AngleTolerance = null;
            SecondarySize = null;
            KeepOriginal = DefaultKeepOriginalBodies;
        }
        #endregion

        #region Maxsize Property
        /// <summary>
        /// Maxsize.
        /// </summary>
        public double MaxSize { get; set; }
        #endregion

        #region MinSize Property
        /// <summary>
        /// MinSize.
        /// </summary>
        public double MinSize { get; set; }
        #endregion

        #region AngleTolerance Property
        /// <summary>
        /// AngleTolerance.
        /// </summary>
        public double? AngleTolerance { get; set; }
        #endregion

        #region SecondarySize Property
        /// <summary>
        /// SecondarySize.
        /// </summary>
        public double? SecondarySize { get; set; }
        #endregion
       
        #region KeepOriginal Property
        /// <summary>
        /// KeepOriginal.
        /// </summary>
        public bool KeepOriginal { get; set; }
        #endregion       

        /// <summary>
        /// The default value for maximum gap.
        /// </summary>
        public const double DefaultMaxGap = 0.01;

        /// <summary>
        /// The default value for minimum gap.
        /// </summary>
        public const double DefaultMinGap = 0.01;

        /// <summary>
        /// The default option of keep original.
        /// </summary>
        public const bool DefaultKeepOriginalBodies = false;
    }
}
