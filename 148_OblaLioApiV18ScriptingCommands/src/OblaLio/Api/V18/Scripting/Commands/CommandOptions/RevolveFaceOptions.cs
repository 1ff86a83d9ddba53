namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Determines the options used for <see cref="RevolveFaceCommand"/>.
    /// </summary>
    public class RevolveFaceOptions : Api.V18.Scripting.Commands.CommandOptions.GeometryCommandOptions
    {
        /// <summary>
        /// To hold the defalt values
        /// </summary>
        public RevolveFaceOptions()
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
        /// Gets or sets a value indicating whether to create a new set of offset face or not.
        /// </summary>
        public bool Copy { get; set; }

        /// <summary>
        ///  Gets or sets the extrude type to be used.
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }
    }
}
