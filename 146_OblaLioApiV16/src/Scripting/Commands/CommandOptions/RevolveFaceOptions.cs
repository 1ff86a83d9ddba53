using OblaLio.Api.V16.Geometry;

#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for RevoleFace command
    /// </summary>
    public class RevolveFaceOptions : GeometryCommandOptions
    {

        /// <summary>
        /// Initializes a RevolveFaceOptions instance
        /// </summary>
        public RevolveFaceOptions()
        {
        }

        /// <inheritdoc cref="Document.RevolveFaceOptions.PullSymmetric"/>
        public bool PullSymmetric { get; set; }

        /// <inheritdoc cref="Document.RevolveFaceOptions.Copy"/>
        public bool Copy { get; set; }

        /// <inheritdoc cref="Document.RevolveFaceOptions.ExtrudeType"/>
        public ExtrudeType ExtrudeType { get; set; }
    }
}
