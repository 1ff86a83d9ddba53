namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    /// <summary>
    /// Options for the smooth command (as V23's, with the members the V18 scripting uses); a new
    /// instance uses approximate smoothing.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetSmoothOptions
    {
        /// <summary>
        /// Gets or sets the kind of smoothing.
        /// </summary>
        public SmoothType SmoothType { get; set; }

        /// <summary>
        /// Gets or sets the angle tolerance used when determining if two faces belong to the same
        /// plane (between 0 and PI).
        /// </summary>
        public double AngleTolerance { get; set; }

        /// <summary>
        /// Create a new facet smooth options.
        /// </summary>
        public FacetSmoothOptions()
        {
            SmoothType = SmoothType.ApproximateSmoothing;
            AngleTolerance = System.Math.PI / 3.0; // 60 Degrees, V23's default
        }
    }
}
