using System;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Specifies options for the Facets Convert To command.
    /// </summary>
    public class FacetConvertOptions
    {
        /// <summary>
        /// 8 degrees in radians, about 0.1396; the constructor sets the same values, so both must
        /// change together.
        /// </summary>
        internal static double DefaultAngle = 8 * System.Math.PI / 180;
        internal static double DefaultDeviation = 0.00075;

        /// <summary>
        /// Get of set deviation value.
        /// </summary>
        public double Deviation { get; set; }

        /// <summary>
        /// Get or set angle.
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        /// Get or set aspect ratio - null for no maximum.
        /// </summary>
        public double? AspectRatio { get; set; }

        /// <summary>
        /// Get or set maximum edge length - null for no maximum.
        /// </summary>
        public double? MaxEdgeLength { get; set; }

        /// <summary>
        /// Get or set KeepOriginal property which tells the command to keep or delete the original facet body.
        /// </summary>
        public bool KeepOriginal { get; set; }

        /// <summary>
        /// Create an instance of FacetConvertOptions.
        /// </summary>
        public FacetConvertOptions()
        {
            // Angles are in radians; AspectRatio and MaxEdgeLength stay null, meaning no maximum.
            Deviation = 0.00075;
            Angle = 8 * System.Math.PI / 180;
            AspectRatio = null;
            MaxEdgeLength = null;
            KeepOriginal = false;
        }
    }
}
