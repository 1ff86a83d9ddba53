using OblaLio.Api.V16.Geometry;

#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for OffsetFace command
    /// </summary>
    public class OffsetFaceOptions
    {

        /// <summary>
        /// Initializes an OffsetFaceOptions instance
        /// </summary>
        public OffsetFaceOptions()
        {
        }

        /// <inheritdoc cref="Document.OffsetFaceOptions.OffsetMode"/>
        public OffsetMode OffsetMode { get; set; }

        /// <inheritdoc cref="Document.OffsetFaceOptions.Copy"/>
        public bool Copy { get; set; }

        /// <inheritdoc cref="Document.OffsetFaceOptions.ExtrudeType"/>
        public ExtrudeType ExtrudeType { get; set; }
    }
}
