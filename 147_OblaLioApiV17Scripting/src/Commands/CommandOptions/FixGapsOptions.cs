namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Determines the options used when internally calling <see cref="IDesignEdge.FixCurveGaps(FixCurveGapsOptions)"/>.
    /// </summary>
    public class FixGapsOptions : CommandOptionsBase
    {
        /// <summary>
        /// Default maximum edge angle.
        /// </summary>
        public static readonly double DefaultMaxEdgeAngle = OblaLio.Geometry.AngleHelper.ToRadians(10.0);
        /// <summary>
        /// Default Maximum distance.
        /// </summary>
        public static readonly double DefaultMaxEdgeDistance = 1e-4;
        /// <summary>
        /// Gets or sets the maximum angle allowed for fixing.
        /// </summary>
        public double Angle { get; set; }
        /// <summary>
        ///  Gets or sets the maximum distance allowed for fixing.
        /// </summary>
        public double Distance { get; set; }

        /// <summary>
        /// Gets or sets the fix method to be used.
        /// </summary>
        public FixMethodsType FixMethod { get;  set; }
        /// <summary>
        /// Gets/sets the properties for the AllowMultiPatch
        /// </summary>
        public bool AllowMultiPatch { get;  set; }

        /// <summary>
        /// Constructor for FixGapsOptions.
        /// </summary>
        public FixGapsOptions()
        {
            Angle = OblaLio.Geometry.AngleHelper.ToRadians(10);
            Distance = 1e-4;
            FixMethod = FixMethodsType.Fill;
            AllowMultiPatch = false;
        }
    }
}
