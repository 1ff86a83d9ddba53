namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Conversion options used in remeshing a facet body.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetRemeshOptions
    {
        /// <summary>
        /// Gets or sets the max edge length to use when facet remeshing a body.
        /// </summary>
        public double MaxEdgeLength { get; set; }
        /// <summary>
        /// Gets or sets the angle tolerance to use when tessellation
        /// </summary>
        public double AngleTolerance { get; set; }

        /// <summary>
        /// Create a FacetRemeshOptions.
        /// </summary>
        public FacetRemeshOptions()
        {
            // The defaults are static readonly fields, so every new instance starts from the same
            // values.
            MaxEdgeLength = DefaultMaxEdgeLength;
            AngleTolerance = DefaultAngleTolerance;
        }

        /// <summary>
        /// Default angle tolerance to use in tessellating.
        /// </summary>
        public static readonly double DefaultAngleTolerance = Math.PI / 3.0; // 60 Degrees
        /// <summary>
        /// Default edge length to use in building a facet mesh.
        /// </summary>
        public static readonly double DefaultMaxEdgeLength = 0.01; // 10 mm
    }
}
