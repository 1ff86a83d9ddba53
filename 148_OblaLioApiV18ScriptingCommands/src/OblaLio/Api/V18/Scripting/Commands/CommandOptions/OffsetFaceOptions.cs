namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Determines the options for <see cref="OffsetFaceCommand"/>.
    /// </summary>
    public class OffsetFaceOptions
    {
        /// <summary>
        /// To hold the offset mode options
        /// </summary>
        public OffsetFaceOptions()
        {
        }

        /// <summary>
        /// Gets or sets the offset mode.
        /// </summary>
        public OffsetMode OffsetMode { get; set; }

        /// <summary>
        /// the option used to make a copy or original face will be offset
        /// </summary>
        public bool Copy { get; set; }

        /// <summary>
        ///  Get or sets the extrude type to be used.
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }
    }
}
