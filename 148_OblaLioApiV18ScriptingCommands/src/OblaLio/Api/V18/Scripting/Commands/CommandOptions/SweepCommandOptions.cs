namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for the sweep commands: the geometry options, whether the profile is kept normal to
    /// the trajectory, and how the result is merged.
    /// </summary>
    public class SweepCommandOptions : GeometryCommandOptions
    {
        /// <summary>
        /// SweepCommandOptions constructor: the profile is kept normal to the trajectory, no extrude
        /// type forced.
        /// </summary>
        public SweepCommandOptions()
        {
            SweepNormalTrajectory = true;
            ExtrudeType = ExtrudeType.None;
        }

        /// <summary>
        /// Keep the profile normal to the trajectory
        /// </summary>
        public bool SweepNormalTrajectory { get; set; }

        /// <summary>
        /// How the sweep is merged with other bodies
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }
    }
}
