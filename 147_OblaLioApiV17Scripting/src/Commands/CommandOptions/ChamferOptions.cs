namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// The options for running the Chamfer command programmatically.
    /// </summary>
    public class ChamferOptions : ModificationOptions
    {
        /// <summary>
        /// Default constructor for this command.
        /// </summary>
        public ChamferOptions()
        {
            // All three keep-relationship flags start off, unlike whatever ModificationOptions
            // sets on its own.
            MaintainMirrorRelationships = MaintainOffsetRelationships = MaintainConnectivity = false;
        }
    }
}
