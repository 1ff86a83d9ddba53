namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// The options for running the ConstantRound command programmatically.
    /// </summary>
    public class ConstantRoundOptions : ModificationOptions
    {
        /// <summary>
        /// Default constructor for this command.
        /// </summary>
        public ConstantRoundOptions()
        {
            // Same as Chamfer: mirror, offset and connectivity relationships are not kept by
            // default.
            MaintainMirrorRelationships = MaintainOffsetRelationships = MaintainConnectivity = false;
        }
    }
}
