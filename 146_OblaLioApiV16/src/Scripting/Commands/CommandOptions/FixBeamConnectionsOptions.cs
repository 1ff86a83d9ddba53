#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for FixConnectionOptions command
    /// </summary>
    public class FixBeamConnectionsOptions : CommandOptionsBase
    {

        /// <summary>
        /// Default value for edge distance
        /// </summary>
        public static double DefaultDistance = 0.0001;

        /// <inheritdoc cref="Document.FixConnectionOptions.Distance"/>
        public double Distance { get; set; }

        /// <inheritdoc cref="Document.FixConnectionOptions.FreeEndsOnly"/>
        public bool FreeEndsOnly { get; set; }


        /// <summary>
        /// Create an instance of FixConnectionOptions
        /// </summary>
        public FixBeamConnectionsOptions()
        {
            // Defaults to 0.0001, which is 0.1 mm if the units are metres. DefaultDistance is a
            // mutable static, so changing it affects instances created afterwards.
            Distance = DefaultDistance;
            FreeEndsOnly = false;
        }
    }
}
