namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for thicken command.
    /// </summary>
    public class ThickenFaceOptions : GeometryCommandOptions
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ThickenFaceOptions()
        {

        }

        /// <summary>
        /// Gets/sets whether to symmetrically thicken the face.
        /// </summary>
        public bool PullSymmetric { get; set; }
        /// <summary>
        /// Gets or sets the extrude typle for the command.
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }
        /// <summary>
        /// If true, force thicken to force extrude to do a standard extrude
        /// taking into acount the curvature in the pull direction. 
        /// Do not allow pure normal thicken.
        /// </summary>
        public bool SelectDirection { get; set; }
    }
}
