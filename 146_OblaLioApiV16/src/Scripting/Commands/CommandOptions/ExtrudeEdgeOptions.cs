#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for ExtrudeEdge command
    /// </summary>
    public class ExtrudeEdgeOptions
    {

        /// <summary>
        /// Initializes an ExtrudeEdgeOptions instance
        /// </summary>
        public ExtrudeEdgeOptions()
        {
        }

        /// <inheritdoc cref="Document.ExtrudeEdgeOptions.PullSymmetric"/>
        public bool PullSymmetric { get; set; }

        /// <inheritdoc cref="Document.ExtrudeEdgeOptions.Copy"/>
        public bool Copy { get; set; }

        /// <inheritdoc cref="Document.ExtrudeEdgeOptions.ExtrudeType"/>
        public ExtrudeType ExtrudeType { get; set; }
    }
}
