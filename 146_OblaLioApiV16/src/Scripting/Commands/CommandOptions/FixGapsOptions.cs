using OblaLio.Geometry;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for fixing gaps.
    /// </summary>
    public class FixGapsOptions : CommandOptionsBase
    {
        /// <summary>
        /// Constructs options for fixing gaps object.
        /// </summary>
        public FixGapsOptions()
        {
            // These literals repeat DefaultMaxEdgeAngle and DefaultMaxEdgeDistance rather than
            // using them, so a change to those fields does not reach this constructor. The angle
            // is held in radians.
            Angle = AngleHelper.ToRadians(10);
            Distance = 0.0001;
            // Fill is the default here, whereas FixMissingFacesOptions defaults to PatchBlend.
            FixMethod = FixMethodsType.Fill;
            AllowMultiPatch = false;
        }

        /// <summary>
        /// Default Angle.
        /// </summary>
        public static readonly double DefaultMaxEdgeAngle = AngleHelper.ToRadians(10);

        /// <summary>
        /// Default max gap distance.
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
        /// A fix method type.
        /// </summary>
        public FixMethodsType FixMethod { get; set; }

        /// <summary>
        /// Whether multiple patches are allowed.
        /// </summary>
        public bool AllowMultiPatch { get; set; }
    }
}
