namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Determines the options for <see cref="ExtrudeEdgeCommand"/>.
    /// </summary>
    public class ExtrudeEdgeOptions
    {
        /// <summary>
        /// To hold the default values
        /// </summary>
        public ExtrudeEdgeOptions()
        {
        }
        /// <summary>
        /// Pull the edges in both directions
        /// </summary>
        public bool PullSymmetric { get; set; }

        /// <summary>
        /// Copy the adjacent faces when extruding the edges
        /// </summary>
        public bool Copy { get; set; }

        /// <summary>
        /// The result of running the command.
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }
    }
}
