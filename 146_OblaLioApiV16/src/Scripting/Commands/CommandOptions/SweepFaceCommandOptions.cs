#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for SweepFaceCommand command
    /// </summary>
    public class SweepFaceCommandOptions : GeometryCommandOptions
    {
        /// <inheritdoc cref="Document.SweepFaceCommandOptions.SweepNormalTrajectory"/>
        public bool SweepNormalTrajectory { get; set; }

        /// <inheritdoc cref="Document.SweepFaceCommandOptions.ExtrudeType"/>
        public ExtrudeType ExtrudeType { get; set; }

        /// <summary>
        /// Create an instance of SweepFaceCommandOptions
        /// </summary>
        public SweepFaceCommandOptions()
        {
            // By default the face sweeps along the normal trajectory with no extrude type.
            SweepNormalTrajectory = true;
            ExtrudeType = CommandOptions.ExtrudeType.None;
        }
    }
}
