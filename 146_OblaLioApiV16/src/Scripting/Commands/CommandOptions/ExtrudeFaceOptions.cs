using OblaLio.Api.V16.Geometry;

#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for ExtrudeFace command
    /// </summary>
    public class ExtrudeFaceOptions : GeometryCommandOptions
    {

        /// <summary>
        /// Initializes an ExtrudeFaceOptions instance
        /// </summary>
        public ExtrudeFaceOptions()
        {
        }

        /// <inheritdoc cref="Document.ExtrudeFaceOptions.PullSymmetric"/>
        public bool PullSymmetric { get; set; }

        /// <inheritdoc cref="Document.ExtrudeFaceOptions.OffsetMode"/>
        public OffsetMode OffsetMode { get; set; }

        /// <inheritdoc cref="Document.ExtrudeFaceOptions.Copy"/>
        public bool Copy { get; set; }

        /// <inheritdoc cref="Document.ExtrudeFaceOptions.ForceDoAsExtrude"/>
        public bool ForceDoAsExtrude { get; set; }

        /// <inheritdoc cref="Document.ExtrudeFaceOptions.ExtrudeType"/>
        public ExtrudeType ExtrudeType { get; set; }
    }
}
