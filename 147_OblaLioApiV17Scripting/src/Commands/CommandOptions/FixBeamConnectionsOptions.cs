namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Defines options used for FixConnectionsOptions.
    /// </summary>
    public class FixBeamConnectionsOptions : CommandOptionsBase
    {
        /// <summary>
        /// Reflects the Distance property.
        /// </summary>
        public static double DefaultDistance = 1.0e-4;

        /// <summary>
        /// The distance between edges to search to the ends of sweep paths.
        /// </summary>
        public double Distance { get; set; }

        /// <summary>
        /// Fix only free ends if true, otherwise fix all connections.
        /// </summary>
        public bool FreeEndsOnly { get; set; }

        /// <summary>
        /// Default constructor for FixBeamConnectionsOptions.
        /// </summary>
        public FixBeamConnectionsOptions()
        {
            // DefaultDistance is a mutable public static, so changing it affects every later
            // instance; 1.0e-4 is used directly as a distance.
            Distance = FixBeamConnectionsOptions.DefaultDistance;
            FreeEndsOnly = false;
        }
    }
}
