using OblaLio.Geometry;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for fixing missing faces.
    /// </summary>
    public class FixMissingFacesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Constructs FixMissingFacesOptions object.
        /// </summary>
        public FixMissingFacesOptions()
        {
            // This uses the static defaults, in radians and model distance. Unlike FixGapsOptions,
            // the default fix method is PatchBlend.
            Angle = DefaultMaxEdgeAngle;
            Distance = DefaultMaxEdgeDistance;
            FixMethod = FixMethodsType.PatchBlend;
            AllowMultiPatch = false;
        }

        /// <summary>
        /// Default maximum edge angle.
        /// </summary>
        public static readonly double DefaultMaxEdgeAngle = AngleHelper.ToRadians(10);

        /// <summary>
        /// Default maximum edge distance.
        /// </summary>
        public static readonly double DefaultMaxEdgeDistance = 0.0001;

        /// <summary>
        /// An angle.
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        /// Less than this distance apart.
        /// </summary>
        public double Distance { get; set; }

        /// <summary>
        /// Defined fix method.
        /// </summary>
        public FixMethodsType FixMethod { get; set; }
        
        /// <summary>
        /// Whether multiple patches are allowed.
        /// </summary>
        public bool AllowMultiPatch { get; set; }
    }
}
