namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Sizes, angle tolerance and whether to keep the original bodies for a shrinkwrap (as V17's).
    /// </summary>
    public class ShrinkwrapOptions : OblaLio.Api.V18.Scripting.Commands.CommandOptions.CommandOptionsBase
    {
        public ShrinkwrapOptions()
        {
            MaxSize = DefaultMaxGap;
            MinSize = DefaultMinGap;
            // Null leaves the angle tolerance and secondary size unset.
            AngleTolerance = null;
            SecondarySize = null;
            KeepOriginal = DefaultKeepOriginalBodies;
        }

        public const double DefaultMaxGap = 0.01;

        public double MaxSize { get; set; }

        public const double DefaultMinGap = 0.01;

        public double MinSize { get; set; }

        public double? SecondarySize { get; set; }

        public double? AngleTolerance { get; set; }

        public const bool DefaultKeepOriginalBodies = false;

        public bool KeepOriginal { get; set; }
    }
}
