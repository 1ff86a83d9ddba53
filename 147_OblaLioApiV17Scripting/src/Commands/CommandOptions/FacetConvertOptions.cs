namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    /// <summary>
    /// Conversion options used to convert a body into a facet body.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetConvertOptions
    {
        /// <summary>
        /// The angle is in radians: 0.1396 is 8 × PI / 180.
        /// </summary>
        internal static double DefaultAngle = 0.139626340159546; // 8 degrees;
        /// <summary>
        /// The deviation is in metres, so 7.5E-4 is 0.75 mm.
        /// </summary>
        internal static double DefaultDeviation = 7.5E-4; // 0.75mm;

        /// <summary>
        /// Gets or sets the deviation to use when converting a body into a facet body.
        /// </summary>
        public double Deviation { get; set; }
        /// <summary>
        /// Gets or sets the angle to use when converting a body into a facet body.
        /// </summary>
        public double Angle { get; set; }
        /// <summary>
        /// Gets or sets the aspect ratio to use when converting a body into a facet body.
        /// </summary>
        public double? AspectRatio { get; set; }
        /// <summary>
        /// Gets or sets the max edge length to use when converting a body into a facet bidy.
        /// </summary>
        public double? MaxEdgeLength { get; set; }
        /// <summary>
        /// Gets or sets whether to keep the original design body (true to keep the original and false to destroy it).
        /// </summary>
        public bool KeepOriginal { get; set; }

        public FacetConvertOptions()
        {
            Deviation = 7.5E-4;
            Angle = DefaultAngle;
            KeepOriginal = false;
            // Null aspect ratio and null max edge length mean the value is not given.
            AspectRatio = null;
            MaxEdgeLength = null;
        }
    }
}
