using OblaLio.Api.V16.Geometry;

#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for ThickenFace command
    /// </summary>
    public class ThickenFaceOptions : GeometryCommandOptions
    {
        /// <summary>
        /// Initializes a ThickenFaceOptions instance
        /// </summary>
        public ThickenFaceOptions()
        {
        }

        /// <inheritdoc cref="Document.ThickenFaceOptions.PullSymmetric"/>
        public bool PullSymmetric { get; set; }

        /// <inheritdoc cref="Document.ThickenFaceOptions.ExtrudeType"/>
        public ExtrudeType ExtrudeType { get; set; }

        /// <inheritdoc cref="Document.ThickenFaceOptions.SelectDirection"/>
        public bool SelectDirection { get; set; }
    }
}
