using OblaLio.Api.V18.Geometry;

namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Determines the options used when calling <see cref="IDesignFace.Extrude(double, Direction, bool?, ExtrudeFaceOptions)"/>.
    /// </summary>
    public class ExtrudeFaceOptions : Api.V18.Scripting.Commands.CommandOptions.GeometryCommandOptions
    {
        /// <summary>
        /// To hold the default value
        /// </summary>
        public ExtrudeFaceOptions()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether to pull symmetric or not.
        /// </summary>
        /// <value>
        /// true to pull symmetric; otherwise, false.
        /// </value>
        public bool PullSymmetric { get; set; }

        /// <summary>
        /// Gets or sets the offset mode.
        /// </summary>
        public OffsetMode OffsetMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to create a new set of offset face or not.
        /// </summary>
        public bool Copy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to extrude the faces even if ithe operation is possible or not.
        /// </summary>
        public bool ForceDoAsExtrude { get; set; }

        /// <summary>
        ///  Gets or sets the extrude type to be used.
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }
    }
}
