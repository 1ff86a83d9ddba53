namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Options for the smooth command. The default angle is in radians.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetSmoothOptions
    {
        /// <summary>
        /// Default angle tolerance used when determining if two faces belong to the same plane.
        /// </summary>
        public static readonly double DefaultAngleTolerance = (Math.PI) / 3.0; // 60 Degrees

        /// <summary>
        /// Gets or sets whether nodes lie on the fitted plane or intersect it.
        /// </summary>
        public bool Regularize { get; set; }
        /// <summary>
        /// Gets or sets whether to use local smoothing.
        /// </summary>
        public bool LocalSmoothing { get; set; }
        /// <summary>
        /// Gets or sets the angle tolerance used when determining if two faces belong to the same plane (between 0 and PI).
        /// </summary>
        public double AngleTolerance { get; set; }

        /// <summary>
        /// Create a new facet smooth options.
        /// </summary>
        public FacetSmoothOptions()
        {
            // The two flags are cleared and AngleTolerance takes the declared default.
            Regularize = false;
            LocalSmoothing = false;
            AngleTolerance = DefaultAngleTolerance;
        }
    }
}
