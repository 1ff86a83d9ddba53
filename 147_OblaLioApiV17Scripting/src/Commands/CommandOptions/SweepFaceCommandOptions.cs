namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Options that are used by the SweepFace command. 
    /// </summary>
    public class SweepFaceCommandOptions : Api.V17.Scripting.Commands.CommandOptions.GeometryCommandOptions
    {
        /// <summary>
        /// When sweeping along a path, use the path normal.
        /// </summary>
        public bool SweepNormalTrajectory { get; set; }
        /// <summary>
        /// Extrude Type for the command.
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }
        /// <summary>
        /// Constructor for SweepFaceCommandOptions
        /// </summary>
        public SweepFaceCommandOptions()
        {
            // Sweeping follows the path normal by default; the extrude type is left for the
            // command to decide.
            SweepNormalTrajectory = true;
            ExtrudeType = ExtrudeType.None;
        }
    }
}
